using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class EngineTests
{
    public class Probe : MonoBehaviour
    {
        public static List<string> log = new List<string>();
        public Probe other;
        public GameObject target;
        public List<Transform> points = new List<Transform>();
        public int counter;
        int m_Private = 1;

        void Awake() { log.Add("Awake " + (target != null)); }
        void Start() { log.Add("Start"); }
        void Update() { log.Add("Update"); }
        void OnDestroy() { log.Add("OnDestroy"); }
        public int Private { get { return m_Private; } set { m_Private = value; } }

        public IEnumerator Wait()
        {
            yield return new WaitForSeconds(0.5f);
            yield return Inner();
            log.Add("Wait done at " + Time.time.ToString("F2"));
        }

        IEnumerator Inner()
        {
            yield return null;
            log.Add("Inner");
        }
    }

    public EngineTests()
    {
        EnginePlayer.Reset();
        Probe.log.Clear();
    }

    // Screens instantiate prefabs whose scripts point at their own parts: the copies must point at the copies.
    [Fact]
    public void InstantiateCopiesHierarchyAndRemapsInnerReferences()
    {
        GameObject outside = new GameObject("Outside");
        GameObject prefab = new GameObject("Box");
        GameObject child = new GameObject("Label");
        child.transform.parent = prefab.transform;
        Probe p = prefab.AddComponent<Probe>();
        Probe c = child.AddComponent<Probe>();
        p.other = c;
        p.target = outside;
        p.points.Add(child.transform);
        p.counter = 7;
        p.Private = 5;

        GameObject copy = (GameObject)Object.Instantiate(prefab);
        Probe q = copy.GetComponent<Probe>();
        Assert.Equal("Box(Clone)", copy.name);
        Assert.Same(copy.transform.Find("Label").GetComponent<Probe>(), q.other);
        Assert.Same(outside, q.target);
        Assert.Same(copy.transform.GetChild(0), q.points[0]);
        Assert.NotSame(p.points, q.points);
        Assert.Equal(7, q.counter);
        Assert.Equal(1, q.Private);
    }

    [Fact]
    public void StartBeforeFirstUpdateAndDestroyAtFrameEnd()
    {
        Probe p = new GameObject("P").AddComponent<Probe>();
        Assert.Equal(new[] { "Awake False" }, Probe.log);
        EnginePlayer.Step();
        Object.Destroy(p.gameObject);
        Assert.True(p != null);
        EnginePlayer.Step();
        Assert.True(p == null);
        Assert.Equal(new[] { "Awake False", "Start", "Update", "Update", "OnDestroy" }, Probe.log);
    }

    [Fact]
    public void CoroutineWaitsSecondsThenRunsNestedEnumerator()
    {
        Probe p = new GameObject("P").AddComponent<Probe>();
        p.StartCoroutine(p.Wait());
        EnginePlayer.Run(0.49f);
        Assert.DoesNotContain("Inner", Probe.log);
        EnginePlayer.Run(0.05f);
        Assert.Contains("Inner", Probe.log);
        Assert.Contains("Wait done at 0.52", Probe.log);
    }

    // A level loads at the end of the frame: the old scene goes (bar what was kept), the new one is
    // built with its fields set before Awake, then OnLevelWasLoaded reaches every script.
    [Fact]
    public void LoadLevelKeepsDontDestroyOnLoadAndBuildsSceneBeforeAwake()
    {
        Probe kept = new GameObject("Kept").AddComponent<Probe>();
        Object.DontDestroyOnLoad(kept);
        Probe gone = new GameObject("Gone").AddComponent<Probe>();
        EnginePlayer.SceneLoader = delegate(string level) {
            new GameObject(level).AddComponent<Probe>().target = kept.gameObject;
        };
        Application.LoadLevel("Home");
        Assert.Equal("", Application.loadedLevelName);
        EnginePlayer.Step();
        EnginePlayer.SceneLoader = null;
        Assert.True(gone == null);
        Assert.True(kept != null);
        Assert.Equal("Home", Application.loadedLevelName);
        Assert.NotNull(GameObject.Find("Home"));
        Assert.Contains("Awake True", Probe.log);
    }
}
