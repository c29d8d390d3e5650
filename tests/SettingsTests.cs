/*
 * Checks Config's settings in a fresh scene: bus volumes scaled from their authored levels,
 * pausing by priority, the ad banner and its effect on the UI camera, the remove-ads offer, the TV
 * layout, launch counting and restore, the order in which the config file is read, and Reset.
 * Launch repeats SceneTest's fresh start but first writes chosen config files, and Serve answers
 * one HTTP request on the loopback interface so a config download can be checked locally. The
 * tests read results through Config's statics, MasterAudio buses, the analytics and game-services
 * stubs, and the files under the test's own data path.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using DarkTonic.MasterAudio;
using UnityEngine;
using Object = UnityEngine.Object;
using Xunit;

public class SettingsTests : SceneTest
{
    /// <summary>
    /// Counts handler calls; in the ads test the enabled handler adds 10 and the disabled one adds
    /// 1, so a single total shows which events fired and how often.
    /// </summary>
    private int mCalls;

    private static GroupBus Bus(string name)
    {
        return MasterAudio.GrabBusByName(name);
    }

    /// <summary>
    /// Shrinks the UI camera's viewport to a height of 0.5, so a test can see whether Config lays
    /// it back out to full height.
    /// </summary>
    private static void SquashCamera()
    {
        GlobalGameObjects.UICamera.rect = new Rect(0, 0.5f, 1, 0.5f);
    }

    /// <summary>
    /// The smallest config document, setting only rateMeTimeout0; Launch returns that value, so the
    /// number shows which file was read.
    /// </summary>
    private static string Xml(int rateMe)
    {
        return "<ConfigData><rateMeTimeout0>" + rateMe + "</rateMeTimeout0></ConfigData>";
    }

    [Fact]
    public void AwakeCapturesBusVolumesHasNoBannerAndLaysOutCamera()
    {
        // The scene's Config is destroyed first, so the new one runs Awake with the bus level and
        // camera changed beforehand.
        Object.Destroy(GlobalGameObjects.Config.gameObject);
        Bus("Sound").volume = 0.5f;
        SquashCamera();
        new GameObject("Config").AddComponent<Config>();

        // Awake has laid the squashed camera back out to full height.
        Assert.Equal(1f, GlobalGameObjects.UICamera.rect.height);
        Assert.False((bool)typeof(Config).GetField("mHasAds", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
        Config.soundVolume = 0.5f;
        // 0.25 is the 0.5 level captured in Awake times the 0.5 setting, so Awake read the level
        // set above and not the authored one.
        Assert.Equal(0.25f, Bus("Sound").volume, 4);
    }

    [Fact]
    public void VolumesScaleTheAuthoredBusLevels()
    {
        Config.musicVolume = 0.5f;
        // 0.4 at a setting of 0.5 means the authored Music level is 0.8; Sound's 0.5 below means
        // its authored level is 1.
        Assert.Equal(0.4f, Bus("Music").volume, 4);
        Config.soundVolume = 0.5f;
        Assert.Equal(0.5f, Bus("Sound").volume, 4);
        // Setting the sound volume leaves the music bus unchanged.
        Assert.Equal(0.4f, Bus("Music").volume, 4);
    }

    [Fact]
    public void PauseHonoursPriorityAndApplicationPauseLogsSettings()
    {
        // A pause at priority 2 pauses both buses and sets the time scale to 0.
        Config.PauseGame(true, 2);
        Assert.True(Bus("Music").isPaused && Bus("Sound").isPaused);
        Assert.Equal(0f, Time.timeScale);
        // An unpause at priority 0 does not lift a priority-2 pause; the next call, at priority 2,
        // does.
        Config.PauseGame(false, 0);
        Assert.True(Bus("Music").isPaused);
        Config.PauseGame(false, 2);
        Assert.False(Bus("Music").isPaused || Bus("Sound").isPaused);
        Assert.Equal(1f, Time.timeScale);

        Config.musicVolume = 0.75f;
        Config.soundVolume = 0f;
        // Pausing the application logs the three settings, with music at 75 from the 0.75 volume
        // and sound off at 0. It also pauses the buses and time as PauseGame does.
        SceneRunner.SendApplicationPause(true);
        Assert.Equal(new[] { "MUSIC_SETTINGS|music on|75", "SOUND_SETTINGS|sound off|0", "CLOUD_STORAGE_SETTINGS|cloudsave off|0" }, hgutil.Analytics.Events);
        Assert.True(Bus("Sound").isPaused);
        Assert.Equal(0f, Time.timeScale);
        // Resuming the application undoes that pause.
        SceneRunner.SendApplicationPause(false);
        Assert.False(Bus("Sound").isPaused);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void AdsInitialiseOnceWithoutNetworkAndToggleShowsBanner()
    {
        Config.OnAdsDisabled += () => mCalls++;
        Config.OnAdsEnabled += () => mCalls += 10;
        SquashCamera();
        Config.HideAds(false);
        Config.InitializeAds(true);

        // 1 means that only OnAdsDisabled fired, once; OnAdsEnabled would have added 10.
        Assert.Equal(1, mCalls);
        Assert.False(Config.GetAdVisibility());
        // With no banner shown, the camera is back to full height and the ad takes no screen
        // height.
        Assert.Equal(1f, GlobalGameObjects.UICamera.rect.height);
        Assert.Equal(0f, Config.GetAdHeight());
        Assert.Equal(1f, Config.GetAvailableScreenHeight());
        Config.ToggleAds();
        Assert.True(Config.GetAdVisibility());
        // 11 is the earlier 1 plus 10: the toggle shows the banner and raises OnAdsEnabled once.
        Assert.Equal(11, mCalls);
    }

    [Fact]
    public void RemoveAdsOfferOpensOnceAndTheStoreAnswerClearsIt()
    {
        // Before the first frame the request opens nothing.
        Config.RemoveAdsRequest();
        Assert.Null(PopupQueue.GetCurrentPopup());
        Frames(1);

        // After one frame the same request opens a yes/no offer and logs its view.
        Config.RemoveAdsRequest();
        PopupYesNo popup = Assert.IsType<PopupYesNo>(PopupQueue.GetCurrentPopup());
        Assert.Equal("Remove ads?", ((PopupQueue.PopupYesNoParameters)popup.Parameters).Title);
        Assert.Contains("REMOVE_ADS_POPUP", hgutil.Analytics.Views);
        // A second request while the offer is open adds no second popup.
        Config.RemoveAdsRequest();
        Assert.Single(Object.FindObjectsOfType<PopupYesNo>());

        // Confirming while the store stub answers unpaid closes the offer without removing ads, so
        // the next request opens it again.
        popup.Confirm();
        Config.RemoveAdsRequest();
        popup = Assert.IsType<PopupYesNo>(PopupQueue.GetCurrentPopup());

        hgutil.Store.SetPays(true);
        Config.OnAdsDisabled += () => mCalls++;
        // With a paid answer, confirming raises OnAdsDisabled once.
        popup.Confirm();
        Assert.Equal(1, mCalls);
        // The offer still opens after the paid removal, and cancelling it does not stop the next
        // request from opening another.
        Config.RemoveAdsRequest();
        ((PopupYesNo)PopupQueue.GetCurrentPopup()).Cancel();
        Config.RemoveAdsRequest();
        Assert.NotNull(PopupQueue.GetCurrentPopup());
    }

    [Fact]
    public void TvLayoutRelayoutsOnlyOnChange()
    {
        Config.OnLayoutChanged += () => mCalls++;
        SquashCamera();
        // The first UseTvLayout(true) is a change, so the camera is laid out to full height again
        // and OnLayoutChanged fires.
        Config.UseTvLayout(true);
        Assert.Equal(1f, GlobalGameObjects.UICamera.rect.height);
        SquashCamera();
        // The same value again changes nothing: the squashed camera stays at 0.5 and the handler
        // count stays at 1.
        Config.UseTvLayout(true);
        Assert.Equal(0.5f, GlobalGameObjects.UICamera.rect.height);
        Assert.Equal(1, mCalls);
    }

    [Fact]
    public void LaunchCountsStartsAndSecondLaunchRestoresTheSaveGame()
    {
        Frames(1);
        Assert.True(Config.IsFirstStart);
        Assert.False(Config.ShowShop);
        Assert.Equal(-20f, GlobalGameObjects.ShopHud.transform.localPosition.y);
        // The first launch writes the config under this test's data path, in the SaveGame folder.
        Assert.True(File.Exists(Path.Combine(mDataPath, "SaveGame", "Config.xml")));
        Assert.Equal(0, hgutil.GameServices.Scores[LeaderboardManager.LEADERBOARD_ITEMS_USED]);
        hgutil.GameServices.Scores.Clear();
        // A second OnFinishedLoading submits no score, so the items-used score is sent only once
        // per launch.
        GlobalGameObjects.SaveGameManager.OnFinishedLoading();
        Assert.Empty(hgutil.GameServices.Scores);

        Config.musicVolume = 0.5f;
        ShopItem water = Object.FindObjectsOfType<ShopItem>().Single(item => item.name == "WaterBucket");
        water.uses = 3;
        water.charges = 1;
        // Quit saves the settings. The next three lines relaunch the game as SceneTest's
        // constructor does, and ResetStatics points the data path at the same mDataPath again, so
        // the save survives.
        SceneRunner.SendApplicationQuit();
        SceneRunner.Clear();
        ResetStatics();
        SceneBuilder.Build();
        Frames(1);

        // Restored: a second start is counted, the saved music setting of 0.5 gives 0.4 on a bus
        // authored at 0.8, and the water bucket keeps its uses and charges.
        Assert.Equal(2, Config.NumberOfGameStarts);
        Assert.Equal(0.4f, Bus("Music").volume, 4);
        water = Object.FindObjectsOfType<ShopItem>().Single(item => item.name == "WaterBucket");
        Assert.Equal(3, water.uses);
        Assert.Equal(1, water.charges);
        // The relaunch submits no items-used score.
        Assert.Empty(hgutil.GameServices.Scores);
    }

    /// <summary>
    /// Relaunches with an empty data path and chosen config files: saveGameXml goes under
    /// GetFilePath(true), saveXml under GetFilePath(false), and null writes no file. After three
    /// frames it returns the rateMeTimeout0 that was loaded, which shows which file won.
    /// </summary>
    private int Launch(string saveGameXml, string saveXml)
    {
        SceneRunner.Clear();
        ResetStatics();
        if (Directory.Exists(mDataPath))
        {
            Directory.Delete(mDataPath, true);
        }
        if (saveGameXml != null)
        {
            File.WriteAllText(SaveGameManager.GetFilePath(true) + "Config.xml", saveGameXml);
        }
        if (saveXml != null)
        {
            File.WriteAllText(SaveGameManager.GetFilePath(false) + "Config.xml", saveXml);
        }
        SceneBuilder.Build();
        Frames(3);
        return GlobalGameObjects.Config.configData.rateMeTimeout0;
    }

    /// <summary>
    /// Serves one HTTP request and returns the port. It reads until the blank line that ends the
    /// request headers, answers 200 with the body and then stops listening. A test sets it as the
    /// proxy, so any URL downloaded gets this body.
    /// </summary>
    private static int Serve(string body)
    {
        // Port 0 lets the system pick a free port, read back from LocalEndpoint below.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        Task.Run(() =>
        {
            using (TcpClient client = listener.AcceptTcpClient())
            using (NetworkStream stream = client.GetStream())
            {
                byte[] buffer = new byte[4096];
                string request = "";
                int read = 1;
                // Reading stops at the end of the headers or when the client closes the
                // connection; any request body is not read.
                while (read > 0 && !request.Contains("\r\n\r\n"))
                {
                    read = stream.Read(buffer, 0, buffer.Length);
                    request += Encoding.ASCII.GetString(buffer, 0, read);
                }
                // Content-Length counts characters, which equals the UTF-8 byte count for the
                // ASCII bodies that Xml builds.
                byte[] response = Encoding.UTF8.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n" + body);
                stream.Write(response, 0, response.Length);
            }
            listener.Stop();
        });
        return ((IPEndPoint)listener.LocalEndpoint).Port;
    }

    [Fact]
    public void ConfigFileLookupOrderBadFileAndServerCopy()
    {
        string saveGameFile = Path.Combine(mDataPath, "SaveGame", "Config.xml");
        // With both files present, the SaveGame copy (1) wins and is left as written.
        Assert.Equal(1, Launch(Xml(1), Xml(2)));
        Assert.Equal(Xml(1), File.ReadAllText(saveGameFile));
        // Without the SaveGame copy, the other file's 2 is read.
        Assert.Equal(2, Launch(null, Xml(2)));

        StringWriter log = new StringWriter();
        TextWriter console = Console.Out;
        // Console output is captured to find the warning for a malformed file; finally restores
        // the console even if the assertion fails.
        Console.SetOut(log);
        try
        {
            // A file that cannot be parsed gives 0 for rateMeTimeout0, leaves
            // interstitialRequestInterval at 600 and logs a deserialize warning.
            Assert.Equal(0, Launch("<ConfigData><rateMeTimeout0>x", null));
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Equal(600, GlobalGameObjects.Config.configData.interstitialRequestInterval);
        Assert.Contains("Warning: Unable to deserialize", log.ToString());

        // The proxy now points at Serve's server instead of the closed port set by SceneTest. The
        // launch still reads 1 from the SaveGame file, and the served copy, Xml(9), then replaces
        // that file.
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + Serve(Xml(9)));
        Assert.Equal(1, Launch(Xml(1), null));
        Assert.Equal(Xml(9), File.ReadAllText(saveGameFile));
    }

    [Fact]
    public void PaddingForZPositionIsOneUnitForHundredPixels()
    {
        Screen.SetResolution(1000, 1000, false);
        // At 1000 x 1000 the padding for z 0 is 1 unit, to three decimals.
        Assert.Equal(1f, Config.GetPaddingForZPosition(0), 3);
    }

    [Fact]
    public void StoredUniqueIdAdvancesOnEachRead()
    {
        // The stored id is 41. Each read of Config.uniqueId returns the next number and keeps it,
        // so reads give 42 and then 43.
        File.WriteAllText(SaveGameManager.GetFilePath(true) + "SaveGameValue.txt", "Config.uniqueId=41");
        // One frame lets the stored values load before the first read.
        Frames(1);
        Assert.Equal(42, Config.uniqueId);
        Assert.Equal(43, Config.uniqueId);
    }

    [Fact]
    public void ResetDropsHandlersAndClearsPauseAndPopupFlags()
    {
        Frames(1);
        Config.OnAdsEnabled += () => mCalls++;
        Config.OnAdsDisabled += () => mCalls++;
        Config.OnLayoutChanged += () => mCalls++;
        Config.PauseGame(true, 2);
        // The first request opens the offer; after closing it, a second request opens nothing.
        Config.RemoveAdsRequest();
        PopupQueue.GetCurrentPopup().Close();
        Config.RemoveAdsRequest();
        Assert.Null(PopupQueue.GetCurrentPopup());

        // Reset drops every handler, lifts the priority-2 pause so a default-priority pause takes
        // effect, and allows the offer to open again.
        Config.Reset();
        Assert.Null(Config.OnAdsEnabled);
        Assert.Null(Config.OnAdsDisabled);
        Assert.Null(Config.OnLayoutChanged);
        // The bus is unpaused by hand so the next assertion shows what PauseGame(true) itself
        // does.
        Bus("Music").isPaused = false;
        Config.PauseGame(true);
        Assert.True(Bus("Music").isPaused);
        Config.PauseGame(false);
        Assert.False(Bus("Music").isPaused);
        Config.RemoveAdsRequest();
        Assert.NotNull(PopupQueue.GetCurrentPopup());
    }
}
