public class PlayerRankInfo
{
}
