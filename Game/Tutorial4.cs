public class Tutorial4 : Tutorial
{
    // Use this for initialization
    public override void Start()
    {
        base.Start();
    }
}
