/*
 * Three membership states; LEADER is 0, so a default-initialized value reads as LEADER.
 */
namespace Clan
{
    public enum MemberType
    {
        LEADER,
        MEMBER,
        NOT_JOIN
    }
}
