/*
 * Unit tests for each game component, run on objects built by hand. xUnit makes a new instance per
 * test, so the constructor's Host.Reset gives every test an empty engine. The usual pattern is:
 * set serialized fields with Construct, run one Host.RunFrame so Awake and Start run, then deliver
 * contacts or calls directly and assert on the objects. The marble's sound test instead loads a
 * full level scene through Scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The game's components, each on objects that the test builds as a scene would hold them.
/// </summary>
public class ComponentTests {
    public ComponentTests() {
        Host.Reset();
    }

    [Fact]
    public void MarblePushesAlongTheTiltAndTurnsTheSunFromIdentity() {
        Input.gyro.gravity = new Vector3(0.5f, -0.25f, -0.8f);
        GameObject sun = new GameObject();
        sun.transform.rotation = Quaternion.Euler(10f, 20f, 30f);
        Marble marble = new GameObject().AddComponent<Marble>();
        marble.Construct(30f, null, sun, null, null, null, null);
        Host.RunFrame();
        Assert.Equal("(7.50, -30.00, 15.00)", marble.GetComponent<Rigidbody>().force.ToString());
        Assert.Equal("(330.00, 0.00, 15.00)", sun.transform.rotation.eulerAngles.ToString());
    }

    [Fact]
    public void MarbleSoundsOnWallsAndReportsTheHoleItEnters() {
        Scenes.Boot();
        // Loading level 4 gives a marble complete with its audio source and both holes.
        SceneManager.LoadScene(4);
        Host.RunFrame();
        AudioSource source = Scenes.marble.GetComponent<AudioSource>();
        bool? correct = null;
        int points = 0;
        // The observer receives whether the hole was correct and its points.
        Scenes.marble.AddBallDropObserver((isCorrect, value) => { correct = isCorrect; points = value; });
        // Any object tagged Wall counts as a wall.
        Scenes.marble.OnCollisionEnter(new Collision(new GameObject() { tag = "Wall" }));
        Assert.Equal("Tink", source.clip.name);
        Assert.True(source.isPlaying);
        Scenes.marble.OnTriggerEnter(Scenes.wrongHole.GetComponent<Collider>());
        Assert.Equal("Drop", source.clip.name);
        Assert.False(correct);
        Assert.Equal(50, points);
    }

    [Fact]
    public void HoleShowsItsStatusAndChangesIt() {
        GameObject correct = new GameObject();
        GameObject incorrect = new GameObject();
        Hole hole = new GameObject().AddComponent<Hole>();
        // Constructed as correct, so after the first frame the correct indicator is shown and the
        // incorrect one hidden.
        hole.Construct(true, correct, incorrect, null, 10);
        Host.RunFrame();
        Assert.True(correct.activeSelf);
        Assert.False(incorrect.activeSelf);
        hole.ChangeStatus(false);
        Assert.False(hole.IsCorrectHole());
        Assert.False(correct.activeSelf);
        Assert.True(incorrect.activeSelf);
    }

    [Fact]
    public void UnlockRingOpensItsHoleOnceAfterOneLongEnoughStayOfThePlayer() {
        GameObject unlocked = new GameObject();
        GameObject locked = new GameObject();
        Hole hole = new GameObject().AddComponent<Hole>();
        hole.Construct(false, new GameObject(), new GameObject(), null, 10);
        UnlockRing ring = new GameObject().AddComponent<UnlockRing>();
        ring.Construct(null, unlocked, locked, 2f, hole, null);
        Time.deltaTime = 0.5f;
        // One frame first so the ring and hole have run Start before any stay is delivered.
        Host.RunFrame();
        Collider player = new GameObject() { tag = "Player" }.AddComponent<Collider>();
        Collider other = new GameObject().AddComponent<Collider>();
        void Stay(Collider visitor, int frames) {
            for (int i = 0; i < frames; i++) {
                ring.OnTriggerStay(visitor);
            }
        }
        Stay(other, 4);
        Stay(player, 3);
        ring.OnTriggerExit(player);
        Stay(player, 3);
        Assert.False(hole.IsCorrectHole());
        Assert.False(unlocked.activeSelf);
        Stay(player, 1);
        Assert.True(hole.IsCorrectHole());
        Assert.True(unlocked.activeSelf);
        Assert.False(locked.activeSelf);
        hole.ChangeStatus(false);
        Stay(player, 4);
        Assert.False(hole.IsCorrectHole());
    }

    [Fact]
    public void InvisibleWallShowsAtTheFirstCollision() {
        GameObject wall = new GameObject();
        MeshRenderer wallRenderer = wall.AddComponent<MeshRenderer>();
        wallRenderer.enabled = false;
        InvisibleWall invisibleWall = wall.AddComponent<InvisibleWall>();
        // After Start alone the wall is still hidden.
        Host.RunFrame();
        Assert.False(wallRenderer.enabled);
        // The colliding object is untagged, so any contact shows the wall.
        invisibleWall.OnCollisionEnter(new Collision(new GameObject()));
        Assert.True(wallRenderer.enabled);
    }

    [Fact]
    public void PlayerSpotLightFollowsThePlayerAndRestoresTheLightAtTheFirstUnloadOnly() {
        GameObject player = new GameObject();
        player.transform.position = new Vector3(2f, 0f, 3f);
        GameObject spotLight = new GameObject();
        spotLight.transform.position = new Vector3(0f, 8f, 0f);
        spotLight.AddComponent<PlayerSpotLight>().Construct(player, null, null);
        Host.RunFrame();
        Assert.Equal(0f, RenderSettings.ambientIntensity);
        Assert.Equal("(2.00, 8.00, 3.00)", spotLight.transform.position.ToString());
        SceneManager.LoadScene(7);
        SceneManager.UnloadSceneAsync(7);
        Assert.Equal(1f, RenderSettings.ambientIntensity);
        RenderSettings.ambientIntensity = 0.5f;
        SceneManager.LoadScene(8);
        SceneManager.UnloadSceneAsync(8);
        Assert.Equal(0.5f, RenderSettings.ambientIntensity);
    }

    [Fact]
    public void MusicPlayerWaitsForEachClipAndWrapsToTheFirst() {
        GameObject player = new GameObject();
        AudioSource source = player.AddComponent<AudioSource>();
        // Set to true beforehand to show that the player turns looping off, so a clip can end and
        // the next can follow.
        source.loop = true;
        AudioClip[] clips = { new AudioClip("A"), new AudioClip("B") };
        player.AddComponent<MusicPlayer>().Construct(null, null, clips);
        Host.RunFrame();
        Assert.Same(clips[0], source.clip);
        Assert.True(source.isPlaying);
        Assert.False(source.loop);
        AssertPlaysInTurn(source, clips);
    }

    /// <summary>The first clip stays while it plays, the next starts when it ends, and the last wraps.</summary>
    internal static void AssertPlaysInTurn(AudioSource source, AudioClip[] clips) {
        Host.RunFrame();
        Assert.Same(clips[0], source.clip);
        source.Stop();
        Host.RunFrame();
        Assert.Same(clips[1], source.clip);
        source.Stop();
        Host.RunFrame();
        Assert.Same(clips[0], source.clip);
    }

    [Fact]
    public void LogoFadeCallsEveryObserver() {
        LogoFadeIn logo = new GameObject().AddComponent<LogoFadeIn>();
        int calls = 0;
        logo.AddObserver(() => calls += 1);
        logo.AddObserver(() => calls += 10);
        // Fires without any frame; 1 + 10 = 11 shows each observer ran exactly once.
        logo.FadeComplete();
        Assert.Equal(11, calls);
    }

    [Fact]
    public void GravityIndicatorResetRestoresItsRotationAtAwake() {
        GameObject arrow = new GameObject();
        arrow.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
        GravityIndicator indicator = arrow.AddComponent<GravityIndicator>();
        Host.RunFrame();
        // The rotation at Awake was Euler(0, 90, 0); after a 30 degree turn about x, Reset must
        // give it back.
        arrow.transform.Rotate(new Vector3(30f, 0f, 0f));
        indicator.Reset();
        Assert.Equal("(0.00, 90.00, 0.00)", arrow.transform.rotation.eulerAngles.ToString());
    }
}
