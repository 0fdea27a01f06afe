// Stand-in for the game engine's Animation as plain state: clips take no time, so playing one ends at once.
namespace UnityEngine
{
    public sealed class Animation : Behaviour
    {
        public bool Play() { return true; }
        public bool Play(string animation) { return true; }
    }
}
