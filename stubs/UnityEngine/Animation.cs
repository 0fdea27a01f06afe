// Stand-in for the game engine's Animation as plain state: clips take no time, so playing one ends at once.
namespace UnityEngine
{
    public sealed class Animation : Behaviour
    {
        public bool isPlaying { get { return false; } }

        public bool Play() { return true; }
        public bool Play(string animation) { return true; }
        public void Stop() { }
        public bool IsPlaying(string name) { return false; }
    }
}
