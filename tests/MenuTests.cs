/*
 * Wakes menu, scene and camera scripts on objects built in each test and checks what they do. The
 * checks cover one menu copy, link and scene loading, a scene reset, switching which object is
 * shown, placing a marker where a click hits, and turning a billboard with the camera.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.SceneUtils;
using Xunit;

public class MenuTests : Stage
{
    // Adds a script to an object that is inactive while it is set up, then wakes it as a scene does.
    private static T Loaded<T>(string name, System.Action<T> setUp) where T : MonoBehaviour, new()
    {
        var go = new GameObject(name);
        go.SetActive(false);
        T script = go.AddComponent<T>();
        setUp(script);
        go.SetActive(true);
        return script;
    }

    [Fact]
    public void MenuSceneLoaderMakesOneMenu()
    {
        GameObject holder = Holder();
        // The template sits under an inactive holder, so the tag search counts only copies; over
        // two frames the loader must make exactly one.
        GameObject menu = Child(holder, "Menu");
        menu.tag = "menu";
        Loaded<MenuSceneLoader>("Loader", l => l.menuUI = menu);
        Frames(2);
        Assert.Equal("Menu(Clone)", Assert.Single(GameObject.FindGameObjectsWithTag("menu")).name);
    }

    [Fact]
    public void SceneAndURLLoaderClosesThePauseMenuLoadsScenesAndOpensLinks()
    {
        PauseMenu pause = null;
        // The pause menu is made in setUp so it already hangs under the loader when the loader
        // wakes.
        SceneAndURLLoader loader = Loaded<SceneAndURLLoader>("Loader", l => pause = Child(l.gameObject, "PauseMenu").AddComponent<PauseMenu>());
        loader.LoadURL("https://example.org/game");
        Assert.Equal("https://example.org/game", Application.lastOpenedURL);
        loader.SceneLoad("Menu");
        Assert.False(pause.gameObject.activeSelf);
        Assert.Equal("Menu", SceneManager.GetSceneAt(0).name);
        // A destroyed object is still a C# reference, so the check goes through the engine's ==
        // against null instead of Assert.Null.
        Assert.True(loader == null);
    }

    [Fact]
    public void LevelResetLoadsTheFirstSceneAgain()
    {
        // Loading Level1 first makes it the scene a reset should bring back; the reset object
        // vanishing shows a new load took place.
        SceneManager.LoadScene("Level1");
        LevelReset reset = new GameObject("Reset").AddComponent<LevelReset>();
        reset.OnPointerClick(new PointerEventData());
        Assert.Equal("Level1", SceneManager.GetSceneAt(0).name);
        Assert.True(reset == null);
    }

    [Fact]
    public void CameraSwitchShowsOneObjectAtATimeAndNamesIt()
    {
        GameObject[] cameras = { new GameObject("A"), new GameObject("B"), new GameObject("C") };
        cameras[1].SetActive(false);
        cameras[2].SetActive(false);
        Text label = new GameObject("Label").AddComponent<Text>();
        // Only A starts active, so A names itself on waking; each NextCamera then leaves exactly
        // one object shown, the next in order, wrapping from C back to A.
        CameraSwitch cameraSwitch = Loaded<CameraSwitch>("Switch", c => (c.objects, c.text) = (cameras, label));
        Assert.Equal("A", label.text);
        foreach (string next in new[] { "B", "C", "A" })
        {
            cameraSwitch.NextCamera();
            Assert.Equal(next, label.text);
            Assert.Equal(next, Assert.Single(cameras, c => c.activeSelf).name);
        }
    }

    private class Follower : MonoBehaviour
    {
        public Transform target;

        /// <summary>
        /// SetTarget is private, so only a call by name through the engine's messaging can reach
        /// it.
        /// </summary>
        private void SetTarget(Transform newTarget) => target = newTarget;
    }

    private static GameObject MainCamera(Quaternion turn)
    {
        var eye = new GameObject("Camera") { tag = "MainCamera" };
        eye.AddComponent<Camera>();
        eye.transform.position = new Vector3(0, 0, -10);
        eye.transform.rotation = turn;
        return eye;
    }

    [Fact]
    public void PlaceTargetWithMouseMovesToWhereTheClickHits()
    {
        MainCamera(Quaternion.identity);
        var ball = new GameObject("Ball");
        ball.transform.position = new Vector3(2, 1, 0);
        ball.AddComponent<SphereCollider>();
        Follower follower = new GameObject("Follower").AddComponent<Follower>();
        PlaceTargetWithMouse marker = new GameObject("Marker").AddComponent<PlaceTargetWithMouse>();
        marker.setTargetOn = follower.gameObject;
        // The first click at (50, 0) misses the ball, so the marker stays at the origin and the
        // follower gets no target.
        Input.mousePosition = new Vector3(50, 0, 0);
        Input.SetMouseButton(0, true);
        Frames(1);
        Assert.Equal(new Vector3(0, 0, 0), marker.transform.position);
        Assert.Null(follower.target);

        // Releasing first makes the next press a fresh click; over the ball it puts the marker at
        // (2, 1, -2), on the camera's side, and hands the follower the marker's transform.
        Input.SetMouseButton(0, false);
        Input.mousePosition = new Vector3(2, 1, 0);
        Frames(1);
        Input.SetMouseButton(0, true);
        Frames(1);
        Assert.Equal(new Vector3(2, 1, -2), marker.transform.position);
        Assert.Same(marker.transform, follower.target);
    }

    [Fact]
    public void BillboardFacesAlongTheCameraAndRollsWithIt()
    {
        GameObject eye = MainCamera(Quaternion.Euler(10, 30, 20));
        Billboard board = Loaded<Billboard>("Board", b => b.transform.position = new Vector3(3, 0, 5));
        Frames(1);
        // The board, placed off to one side, must take exactly the camera's turn, roll included;
        // AssertTurn treats q and -q as the same turn.
        AssertTurn(eye.transform.rotation, board.transform.rotation);
    }
}
