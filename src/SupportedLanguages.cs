/// <summary>
/// Supported languages, numbered explicitly with English at zero as the default.
/// </summary>
public enum SupportedLanguages
{
    English = 0,
    Chinese = 1,
    TraditionalChinese = 2,
}
