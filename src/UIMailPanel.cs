/// <summary>
/// The mail page; it shows unread and all mails.
/// </summary>
public class UIMailPanel : UIRpgPage
{
    public void init(int tag, OnDelegateWithInt closeDel, RPGManage rpg)
    {
        InitPage(tag, closeDel, rpg);
        int unread = 0;
        int total = 0;
        foreach (ixteTro.EmailInfo mail in Game.getGame()._playerInfo._mailList)
        {
            total++;
            if (!mail.emailIsRead)
            {
                unread++;
            }
        }
        _labelInfo.text = unread + "/" + total;
    }
}
