namespace SettingFileLibrary
{
    /// <summary>
    /// ログ出力レベル。Undefined はすべてのレベルを出力する。
    /// </summary>
    public enum ErrorLogLevel
    {
        Undefined,
        Error,
        Notice
    }
}
