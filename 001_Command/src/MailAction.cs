/// <summary>
/// Mail actions AddMail 1, DelMail 2 and PickUpMail 3, with None as zero.
/// </summary>
public enum MailAction
{
    None,
	AddMail,
    DelMail,
    PickUpMail
}
