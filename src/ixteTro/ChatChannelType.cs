/*
 * Chat channel kinds numbered from 1; default(ChatChannelType) is 0, which names none.
 */
namespace ixteTro
{
    public enum ChatChannelType
    {
        Personal = 1,
        Public = 2,
        Society = 3,
        Group = 4
    }
}
