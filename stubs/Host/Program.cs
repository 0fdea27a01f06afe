// Host (engine player stand-in): entry point.
static class Program
{
    static int Main(string[] args)
    {
        return 0;
    }
}
