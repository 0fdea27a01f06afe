public class Tutorial3 : Tutorial
{
    // Use this for initialization
    public override void Start()
    {
        base.Start();
    }
}
