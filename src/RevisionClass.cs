/// <summary>
/// 软件版本与版权信息
/// </summary>
internal static class RevisionClass
{
    //大版本号
    public const string Major = "2";

    //小版本号
    public const string Minor = "520";

    //编译号
    public const string Build = "0";

    //修订号
    public const string Revision = "0";

    /// <summary>
    /// Being a const, this text is copied into any assembly that reads it, so those need rebuilding
    /// after a change.
    /// </summary>
    public const string CopyRight = "Copyright © 2018 - 2022 Example Software，版权所有";
}
