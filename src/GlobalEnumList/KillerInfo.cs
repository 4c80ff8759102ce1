/*
 * Plain data holder with four public fields and no methods or validation.
 */
namespace GlobalEnumList
{
    public class KillerInfo
    {
        public int HitSort;
        public string AvatarName;
        public int Tribe;
        public string GuildName;
    }
}
