/// <summary>
/// The project's text input (account, chat, search and gift-code fields).
/// </summary>
public class UIInputEx : UIInput
{
}
