/*
 * Checks the settings switches, menu and per-line localization, page and category listers, and the
 * buttons and keys that pause or load scenes. Each test adds its objects with Scene.Add, lets one
 * short frame run the components' start-up, then calls button methods and reads back Text,
 * activeSelf, Time.timeScale or the active scene. Settings and language are static, so tests that
 * change them finish on the starting value.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    static Text NewText() => Scene.Add<Text>("text");

    static GameObject[] Pages(int count) => Enumerable.Range(0, count).Select(i => new GameObject("page" + i)).ToArray();

    /// <summary>
    /// Returns indexes of active pages in order, so a one-element array means exactly one page is
    /// visible.
    /// </summary>
    static int[] Shown(GameObject[] pages) => Enumerable.Range(0, pages.Length).Where(i => pages[i].activeSelf).ToArray();

    [Fact]
    public void SoundSwitch_ShowsAndTogglesTheSetting()
    {
        Scene.New();
        var sw = Scene.Add<Switch_Sound>("sound");
        sw.sound_status_text = NewText();
        Engine.Frame(0.02f);
        Assert.Equal("On", sw.sound_status_text.text);

        // Each press flips both label and stored setting; two presses leave sound on for later
        // tests.
        sw.Button_Sound_Switch();
        Assert.Equal("Off", sw.sound_status_text.text);
        Assert.False(staticSettingsHolder.Get_SoundStatus());

        sw.Button_Sound_Switch();
        Assert.Equal("On", sw.sound_status_text.text);
        Assert.True(staticSettingsHolder.Get_SoundStatus());
    }

    [Fact]
    public void PushSwitch_WrapsBetweenOneAndThree()
    {
        Scene.New();
        var sw = Scene.Add<Switch_Push>("push");
        sw.push_status_text = NewText();
        Engine.Frame(0.02f);
        // Level 2 is the start; levels 1, 2 and 3 give 0.5, 1.0 and 1.5, half a unit per level.
        Assert.Equal("2", sw.push_status_text.text);
        Assert.Equal(1.0f, staticSettingsHolder.Get_PushValue_Formatted());

        sw.Button_Push_Change(true);
        Assert.Equal("3", sw.push_status_text.text);
        Assert.Equal(1.5f, staticSettingsHolder.Get_PushValue_Formatted());
        // Up from 3 wraps to 1, and down from 1 wraps to 3.
        sw.Button_Push_Change(true);
        Assert.Equal("1", sw.push_status_text.text);
        Assert.Equal(0.5f, staticSettingsHolder.Get_PushValue_Formatted());
        sw.Button_Push_Change(false);
        Assert.Equal("3", sw.push_status_text.text);

        // Ends on level 2, leaving the shared push level at its starting value.
        sw.Button_Push_Change(false);
        Assert.Equal("2", sw.push_status_text.text);
    }

    [Fact]
    public void ExplosionSwitch_WrapsBetweenOneAndFour()
    {
        Scene.New();
        var sw = Scene.Add<Switch_Explosion>("explosion");
        sw.explosion_value_text = NewText();
        Engine.Frame(0.02f);
        Assert.Equal("2", sw.explosion_value_text.text);

        // Three upward steps from 2 go 3, 4, then wrap to 1, recording 1.5, 2.0 and 0.5.
        var seen = new[] { "3", "4", "1" }.Select(expected =>
        {
            sw.Button_Explosion_Change(true);
            Assert.Equal(expected, sw.explosion_value_text.text);
            return staticSettingsHolder.Get_ExpValue_Formatted();
        }).ToArray();
        Assert.Equal(new[] { 1.5f, 2.0f, 0.5f }, seen);

        // Three downward steps go 1 → 4 → 3 → 2, restoring the start value 1.0.
        sw.Button_Explosion_Change(false);
        Assert.Equal("4", sw.explosion_value_text.text);
        sw.Button_Explosion_Change(false);
        sw.Button_Explosion_Change(false);
        Assert.Equal(1.0f, staticSettingsHolder.Get_ExpValue_Formatted());
    }

    /// <summary>
    /// All eight Text fields are filled before the first frame, since the checks read each of them
    /// right after it.
    /// </summary>
    static Localization_scene01 Menu()
    {
        Scene.New();
        var menu = Scene.Add<Localization_scene01>("menu");
        menu.button_Start = NewText(); menu.button_Settings = NewText(); menu.button_Exit = NewText();
        menu.sign_pushPower = NewText(); menu.sign_bombPower = NewText(); menu.sign_isSound = NewText();
        menu.sign_isSound_on = NewText(); menu.sign_isSound_off = NewText();
        Engine.Frame(0.02f);
        return menu;
    }

    [Fact]
    public void MenuLocalization_CyclesBetweenEnglishAndRussian()
    {
        Localization_scene01 menu = Menu();
        Assert.Equal("Start", menu.button_Start.text);
        Assert.Equal("Options", menu.button_Settings.text);
        Assert.Equal("Sound:", menu.sign_isSound.text);
        Assert.Equal(("On", "Off"), (menu.sign_isSound_on.text, menu.sign_isSound_off.text));

        // With two languages, a step either way from one gives the other.
        menu.Localization_Change(true);
        Assert.Equal("Старт", menu.button_Start.text);
        Assert.Equal("Мощность взрывов:", menu.sign_bombPower.text);
        Assert.Equal(("Вкл.", "Выкл."), (menu.sign_isSound_on.text, menu.sign_isSound_off.text));
        menu.Localization_Change(true);
        Assert.Equal("Exit", menu.button_Exit.text);
        menu.Localization_Change(false);
        Assert.Equal("Сила толчка:", menu.sign_pushPower.text);

        // После перезагрузки сцены остаётся выбранный язык.
        menu = Menu();
        // The fresh menu keeps Russian from the previous step; one more step returns to English so
        // the shared language ends where it began.
        Assert.Equal("Старт", menu.button_Start.text);
        menu.Localization_Change(true);
        Assert.Equal("Start", menu.button_Start.text);
    }

    [Fact]
    public void PageList_ShowsOnePageAndWraps()
    {
        Scene.New();
        var list = Scene.Add<ItemsList_next>("list");
        list.pagesList = Pages(3);
        Engine.Frame(0.02f);
        // Each expected page is one step from the last shown page whatever the first argument:
        // forward gives 1, 2, 0, backward gives 2, then 1.
        list.Return_nextPage(0, true);
        Assert.Equal(new[] { 1 }, Shown(list.pagesList));
        list.Return_nextPage(0, true);
        list.Return_nextPage(0, true);
        Assert.Equal(new[] { 0 }, Shown(list.pagesList));
        list.Return_nextPage(0, false);
        Assert.Equal(new[] { 2 }, Shown(list.pagesList));
        list.Return_nextPage(2, false);
        Assert.Equal(new[] { 1 }, Shown(list.pagesList));
    }

    [Fact]
    public void TextLocalization_FollowsTheLanguageId()
    {
        Scene.New();
        CultureInfo culture = CultureInfo.CurrentUICulture;
        Scene.Add<lg_SetUpDefaultLang>("lang");
        CultureInfo.CurrentUICulture = new CultureInfo("ru-RU");
        Engine.Frame(0.02f);
        Assert.Equal(1, lg_currentLang.langID);
        // de-DE also expects 1; only en-US expects 0.
        CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
        Scene.Add<lg_SetUpDefaultLang>("lang");
        Engine.Frame(0.02f);
        Assert.Equal(1, lg_currentLang.langID);
        CultureInfo.CurrentUICulture = new CultureInfo("en-US");
        Scene.Add<lg_SetUpDefaultLang>("lang");
        Engine.Frame(0.02f);
        Assert.Equal(0, lg_currentLang.langID);
        // The process-wide UI culture is restored for other tests.
        CultureInfo.CurrentUICulture = culture;

        Text text = NewText();
        var line = text.gameObject.AddComponent<lg_stringInit>();
        line.textLines = new[] { "Hello", "Привет" };
        var changer = Scene.Add<lg_changeLang>("changer");
        // ChangeLang reaches the line through this event wiring to Force_Update.
        changer.textForceUpdate.AddListener(line.Force_Update);
        Engine.Frame(0.02f);
        Assert.Equal("Hello", text.text);

        changer.ChangeLang(1);
        Assert.Equal("Привет", text.text);

        // langID changes while the object is inactive, so no event reaches it; the text is
        // expected to catch up when it is enabled.
        text.gameObject.SetActive(false);
        lg_currentLang.langID = 0;
        text.gameObject.SetActive(true);
        Assert.Equal("Hello", text.text);
    }

    [Fact]
    public void SettingsTab_ClosesAndLeavesForTheMenu()
    {
        Scene.New();
        var close = Scene.Add<Button_closeTab>("close");
        close.SettingsTab = new GameObject("tab");
        Time.timeScale = 0;
        close.CloseTab();
        Assert.False(close.SettingsTab.activeSelf);
        Assert.Equal(1, Time.timeScale);

        globalAdsStatus.Set_AdApp_Initialized();
        Time.timeScale = 0;
        // Leaving with no ad shown resets the ads status to uninitialized; with isAdWasShown true
        // it stays initialized.
        close.BackToMainMenu();
        Assert.False(globalAdsStatus.GetAdApp_Status());
        Assert.Equal(1, Time.timeScale);

        globalAdsStatus.Set_AdApp_Initialized();
        globalAdsStatus.isAdWasShown = true;
        close.BackToMainMenu();
        Assert.True(globalAdsStatus.GetAdApp_Status());

        // The requested load is checked only after a frame, expecting build index 1.
        Engine.Frame(0.02f);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        globalAdsStatus.isAdWasShown = false;
        globalAdsStatus.Set_AdApp_UNInitialized();
    }

    [Fact]
    public void Pause_StopsAndResumesTime()
    {
        var pause = Scene.Add<pauseGame>("pause");
        pause.PauseG(true);
        Assert.Equal(0, Time.timeScale);
        pause.PauseG(false);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Keys_LoadTheMenuOrRestart()
    {
        Scene.New();
        Scene.Add<backToMainMenu>("keys");
        // Cancel expects build index 1 and Restart index 0, each key pressed before the frame that
        // reacts to it.
        Input.PressButton("Cancel");
        Engine.Frame(0.02f);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);

        Scene.Add<backToMainMenu>("keys");
        Input.PressButton("Restart");
        Engine.Frame(0.02f);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void Intro_LoadsTheMenuAfterUnpausedTime()
    {
        Scene.New();
        Scene.Add<loadMainMenuFromIntro>("intro").timerVal = 1;
        Time.timeScale = 0;
        // Paused seconds do not count; 0.6 unpaused s is short of timerVal 1, and a second 0.6
        // (1.2 s) loads index 1.
        Engine.Frame(5);
        Time.timeScale = 1;
        Engine.Frame(0.6f);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);

        Engine.Frame(0.6f);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void ItemPages_TurnAndCount()
    {
        Scene.New();
        var lister = Scene.Add<ui_Items_lister>("lister");
        lister.pages = Pages(3);
        // Only the first page starts visible, matching the 1/3 label.
        lister.pages[1].SetActive(false);
        lister.pages[2].SetActive(false);
        lister.btn_nextP = Scene.Add<Button>("next");
        lister.btn_prevP = Scene.Add<Button>("prev");
        lister.pageNum = NewText();
        Engine.Frame(0.02f);
        Assert.Equal("1/3", lister.pageNum.text);

        lister.turnPage_next();
        Assert.Equal(new[] { 1 }, Shown(lister.pages));
        Assert.Equal("2/3", lister.pageNum.text);
        // Two steps back from page 2 reach page 1, then wrap to page 3.
        lister.turnPage_Prev();
        lister.turnPage_Prev();
        Assert.Equal(new[] { 2 }, Shown(lister.pages));
        Assert.Equal("3/3", lister.pageNum.text);

        // With one page both buttons are expected non-interactable.
        var single = Scene.Add<ui_Items_lister>("single");
        single.pages = Pages(1);
        single.btn_nextP = Scene.Add<Button>("next");
        single.btn_prevP = Scene.Add<Button>("prev");
        single.pageNum = NewText();
        Engine.Frame(0.02f);
        Assert.False(single.btn_nextP.interactable || single.btn_prevP.interactable);
        Assert.Equal("1/1", single.pageNum.text);
    }

    [Fact]
    public void Categories_ShowOneAtATime()
    {
        Scene.New();
        var lister = Scene.Add<ui_category_lister>("categories");
        lister.categories = Pages(3);
        // All three categories start active; after the first frame only the first remains.
        Engine.Frame(0.02f);
        Assert.Equal(new[] { 0 }, Shown(lister.categories));

        lister.cat_switch(2);
        Assert.Equal(new[] { 2 }, Shown(lister.categories));
    }

    [Fact]
    public void SpawnMenu_HidesAndShows()
    {
        // Each call toggles the panel, hidden then visible again.
        var menu = Scene.Add<ui_spawn_menu>("menu");
        menu.hideable = new GameObject("panel");
        menu.hide();
        Assert.False(menu.hideable.activeSelf);
        menu.hide();
        Assert.True(menu.hideable.activeSelf);
    }
}
