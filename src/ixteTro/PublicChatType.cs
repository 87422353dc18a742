/*
 * Public chat channels numbered 1 to 3; no member has the value 0.
 */
namespace ixteTro
{
    public enum PublicChatType
    {
        CommonChat = 1,
        FunChat = 2,
        SystemChat = 3
    }
}
