/// <summary>
/// Languages start at enUS = 1, so zero matches no member, unlike ENUM_LANGUAGE.
/// </summary>
public enum Language
{
	enUS = 1,
	zhCN,
	jaJP
}
