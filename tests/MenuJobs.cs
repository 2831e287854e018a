// The Launcher scene's menu jobs (language, main menu, name, display, sliders and music: M1 to M6), each run through the host as a player would.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Com.Teltara.MagicaeMundi.Tests
{
    /// <summary>
    /// Each test writes a script, runs it once through HostRun.Run in its own host process, and
    /// checks the printed text. Expected words, versions and screen modes are computed in this test
    /// process from GameWords, the host assembly and Screen.
    /// </summary>
    public class MenuJobs
    {
        /// <summary>
        /// M6 strips this prefix and the slash after it from each printed line, leaving only the
        /// audio source's name.
        /// </summary>
        const string Audio = "Managers/Audio";

        /// <summary>Connects, makes a room with the default name and character, and starts its match.</summary>
        const string PlayAMatch = "click ControlPanel/PlayOnline/PlayButton\nwait 1\nclick MainCanvas/LobbyCanvas/CreateRoomButton\nclick MainCanvas/SelectCharacter/StartButton\nwait 1\nclick MainCanvas/CurrentRoomCanvas/StartMatchButton\nwait 1";

        /// <summary>The menu at the front (the last child of ControlPanel printed) after each `show ControlPanel`.</summary>
        static string[] Fronts(string output)
        {
            // Keeps the lines that are direct children of ControlPanel and takes the last one.
            // Substring(13) drops "ControlPanel/" (13 characters), so
            // "ControlPanel/MainMenu/GameVersionText: ..." is rejected by its remaining slash, and
            // lines with a colon are skipped. Last throws on a block with no such line.
            return HostRun.Shows(output, "show ControlPanel").Select(b => b.Last(l => l.StartsWith("ControlPanel/") && !l.Substring(13).Contains('/') && !l.Contains(':'))).ToArray();
        }

        /// <summary>What the host printed after the command starting with `command`, up to the next click, send or quit.</summary>
        static string After(string output, string command)
        {
            // IndexOf finds the first occurrence and matches by prefix, so the command must be
            // spelled out enough to be unique. "…/PortugueseButton" does not match
            // "…/PortugueseBrazilButton" because of the "Button" suffix. If the command was never
            // echoed, IndexOf gives -1 and Substring throws.
            string rest = output.Substring(output.IndexOf("> " + command, StringComparison.Ordinal));
            // Drops the rest of the echoed command line, so the block starts with the first
            // printed result.
            rest = rest.Substring(rest.IndexOf('\n') + 1);
            // Cuts at the earliest later click, send or quit, so shows and waits stay inside the
            // block. When none is found, DefaultIfEmpty keeps the whole rest, and Min never sees
            // an empty sequence.
            int end = new[] { "> click", "> send", "> quit" }.Select(c => rest.IndexOf(c, StringComparison.Ordinal)).Where(i => i >= 0).DefaultIfEmpty(rest.Length).Min();
            return rest.Substring(0, end);
        }

        [Fact]
        public void M1_LanguageRelabelsEveryMenu()
        {
            // The loop below reads the blocks and fronts in this order. Each name also completes a
            // GameWords method name SetLanguageTo plus the name.
            string[] buttons = { "English", "PortugueseBrazil", "Spanish", "Portuguese", "French", "Chinese", "Italian", "Greek", "Japanese" };
            // Every language is reached by opening the Language menu from the main menu. The click
            // before each pick therefore also checks that LanguageButton works after any language.
            string script = string.Concat(buttons.Select(b => "click ControlPanel/MainMenu/LanguageButton\nclick ControlPanel/Language/" + b + "Button\nshow ControlPanel\nshow MainCanvas\n"));
            // A resolution pick puts its text on the dropdown; an unknown key relabels it back and changes no word.
            script += "click ControlPanel/Settings/Resolution_CustomText/ResolutionList/ResolutionItem(Clone)[0]\nshow ControlPanel/Settings/Resolution_CustomText\n"
                + "click ControlPanel/MainMenu/LanguageButton\nsend Managers SetLanguage xx\nshow ControlPanel\nshow MainCanvas\nquit";
            // One host run carries all ten language switches; the rest of the test reads it back
            // piece by piece.
            string output = HostRun.Run(script);

            // The words each language sets, from the game's own word list; one label of each menu that LanguageSetup relabels.
            GameWords words = new GameObject("words").AddComponent<GameWords>();
            (string path, Func<string> word)[] labels =
            {
                ("ControlPanel/MainMenu/PlayOnlineButton/PlayOnlineButton_Text", () => words.var_01_PlayOnlineButton),
                ("MainCanvas/LoadingCanvas/progressLabelText", () => words.var_17_ProgressLabelText),
                ("MainCanvas/LobbyCanvas/JoinRoomText", () => words.var_18_JoinRoomText),
                ("MainCanvas/CurrentRoomCanvas/PlayersJoinedTitle_Text", () => words.var_30_PlayersJoinedText),
                ("MainCanvas/CurrentRoomWithTwoTeamsCanvas/PlayersTeamATitle_Text", () => words.var_43_PlayersTeamAText),
                ("MainCanvas/SelectCharacter/StartButton/StartButton_Text", () => words.var_32_StartButtonText),
                ("MainCanvas/BattleResultsCanvas/BattleResultsInfo_Text", () => words.var_33_BattleResultsInfoText),
                ("ControlPanel/PlayOnline/SelectRegion_CustomText/RegionList/RegionItem(Clone)[0]/Text", () => words.var_60_PhotonRegion_USA_WEST),
                ("MainCanvas/SpellBookCanvas/spellBookTitle", () => words.var_78_SpellBookTitle),
            };
            // Ten ControlPanel shows are printed: one per language plus the one after the unknown
            // key. The loop checks only the first nine.
            string[] fronts = Fronts(output);
            for (int i = 0; i < buttons.Length; i++)
            {
                // Switches the local GameWords to the same language as the i-th click, so
                // label.word() returns the expected word. A missing method makes GetMethod return
                // null and Invoke throw.
                typeof(GameWords).GetMethod("SetLanguageTo" + buttons[i]).Invoke(words, null);
                // The block runs up to the next LanguageButton click, so it covers both shows that
                // follow the pick. Labels are found in ControlPanel and MainCanvas alike.
                string block = After(output, "click ControlPanel/Language/" + buttons[i] + "Button");
                foreach (var label in labels)
                {
                    // The trailing newline makes this a whole-line match: a word that is only the
                    // start of a longer printed text fails.
                    Assert.Contains(label.path + ": Text \"" + label.word() + "\"\n", block);
                }
                Assert.Equal("ControlPanel/MainMenu", fronts[i]);
            }

            // Only the first line of that show is checked, which is the dropdown's own line.
            Assert.Equal("ControlPanel/Settings/Resolution_CustomText: Dropdown \"1280x720\"", HostRun.Shows(output, "show ControlPanel/Settings/Resolution_CustomText")[0][0]);
            // Japanese is the last language picked before the unknown key. Equal blocks therefore
            // mean SetLanguage xx left every label as Japanese had set it, the dropdown included.
            Assert.Equal(After(output, "click ControlPanel/Language/JapaneseButton"), After(output, "send Managers SetLanguage xx"));
        }

        [Fact]
        public void M2_MainMenuButtonsBringTheirMenuAndExitEnds()
        {
            string output = HostRun.Run(@"
                click ControlPanel/Language/EnglishButton
                click ControlPanel/MainMenu/PlayOnlineButton
                show ControlPanel
                click ControlPanel/PlayOnline/BackButton
                show ControlPanel
                click ControlPanel/MainMenu/LanguageButton
                show ControlPanel
                click ControlPanel/Language/EnglishButton
                click ControlPanel/MainMenu/SettingsButton
                show ControlPanel
                click ControlPanel/Settings/BackButton
                click ControlPanel/MainMenu/CreditsButton
                show ControlPanel
                click ControlPanel/Credits/BackButton
                show ControlPanel
                click ControlPanel/MainMenu/ExitButton
                show ControlPanel/Credits");
            // Six ControlPanel shows give six fronts. The last command, "show
            // ControlPanel/Credits", is not counted, since Shows splits only on the exact command
            // followed by a newline.
            Assert.Equal(new[] { "PlayOnline", "MainMenu", "Language", "Settings", "Credits", "MainMenu" }.Select(m => "ControlPanel/" + m), Fronts(output));
            // Three parts, major.minor.build, which is the form the main menu's version text must
            // print.
            string version = typeof(Com.Teltara.MagicaeMundi.Host.Program).Assembly.GetName().Version.ToString(3);
            Assert.Contains("ControlPanel/MainMenu/GameVersionText: Text \"" + version + "\"", output);
            // Output that ends right at the ExitButton echo means the host stopped there: the
            // final show never ran.
            Assert.EndsWith("> click ControlPanel/MainMenu/ExitButton\n", output);
        }

        [Fact]
        public void M2_BackInABattleSceneHidesTheControlPanelMenus()
        {
            // PlayAMatch takes the player from the PlayOnline menu into a running match before
            // Back is clicked.
            string output = HostRun.Run(@"
                click ControlPanel/Language/EnglishButton
                click ControlPanel/MainMenu/PlayOnlineButton
                " + PlayAMatch + @"
                click ControlPanel/PlayOnline/BackButton
                show ControlPanel
                quit");
            // A block holding only the ControlPanel line means no child of ControlPanel was
            // printed under it. Single also requires exactly one such show.
            Assert.Equal(new[] { "ControlPanel" }, HostRun.Shows(output, "show ControlPanel").Single());
        }

        [Fact]
        public void M3_PlayerNameIsSavedBecomesThePhotonNameAndComesBack()
        {
            // The same prefs file is passed to all three runs, so the name typed in the first run
            // is what the next two load.
            string prefs = HostRun.NewPrefs();
            string first = HostRun.Run(@"
                click ControlPanel/Language/EnglishButton
                click ControlPanel/MainMenu/PlayOnlineButton
                type ControlPanel/PlayOnline/PlayerNameInput Bob
                click ControlPanel/PlayOnline/PlayButton
                wait 1
                click MainCanvas/LobbyCanvas/CreateRoomButton
                click MainCanvas/SelectCharacter/StartButton
                wait 1
                show MainCanvas/CurrentRoomCanvas/Players
                quit", prefs);
            // The room's player listing shows the typed name reached the network player name. The
            // trailing space is part of the expected text.
            Assert.Contains("MainCanvas/CurrentRoomCanvas/Players/PlayerListing(Clone)/playerName: Text \"Player: Bob \"", first);
            // This second process only shows the field, so its text can come only from the saved
            // prefs.
            string next = HostRun.Run("show ControlPanel/PlayOnline/PlayerNameInput\nquit", prefs);
            Assert.Contains("ControlPanel/PlayOnline/PlayerNameInput: InputField \"Bob\"", next);
            // "--steam" starts with "--", so HostRun passes it as a command-line argument rather
            // than an environment variable.
            string steam = HostRun.Run("show ControlPanel/PlayOnline/PlayerNameInput\nquit", prefs, "--steam");
            Assert.Contains("ControlPanel/PlayOnline/PlayerNameInput: inactive", steam);
        }

        [Fact]
        public void M4_DisplayModeResolutionAndQuality()
        {
            // The first show comes before any click, capturing the Settings menu as first built.
            string output = HostRun.Run(@"
                show ControlPanel/Settings
                click ControlPanel/Language/EnglishButton
                click ControlPanel/MainMenu/SettingsButton
                set ControlPanel/Settings/fullScreenToggle false
                show Screen
                click ControlPanel/Settings/Resolution_CustomText/ResolutionList/ResolutionItem(Clone)[0]
                click ControlPanel/Settings/Graphics_CustomText/GraphicsList/qualityGoodItemText
                show Screen
                quit");
            // Screen is read in this test process; the expected modes and current resolution are
            // compared with what the host printed.
            Resolution[] modes = Screen.resolutions;
            Resolution current = Screen.currentResolution;
            Assert.Contains("ControlPanel/Settings/fullScreenToggle: Toggle " + (Screen.fullScreen ? "on" : "off"), output);
            Assert.Contains("ControlPanel/Settings/Resolution_CustomText: Dropdown \"" + current.width + "x" + current.height + "\"", output);
            string list = "ControlPanel/Settings/Resolution_CustomText/ResolutionList/ResolutionItem(Clone)";
            Assert.Equal(modes.Select((m, i) => list + "[" + i + "]: Item \"" + m.width + "x" + m.height + "\""), HostRun.Shows(output, "show ControlPanel/Settings")[0].Where(l => l.Contains(": Item ") && l.StartsWith(list)));
            // The first Screen show follows only the windowed switch, so the size and Fantastic
            // quality stay. The second follows picking item [0] and Good quality. Single requires
            // exactly one line per show.
            Assert.Equal(new[] { "Screen: " + current.width + "x" + current.height + " windowed quality=Fantastic", "Screen: " + modes[0].width + "x" + modes[0].height + " windowed quality=Good" },
                HostRun.Shows(output, "show Screen").Select(b => b.Single()));
        }

        [Fact]
        public void M5_CameraSpeedAndVolumesAreSavedLoadedAndMixed()
        {
            string prefs = HostRun.NewPrefs();
            HostRun.Run("quit", prefs);
            // Each saved entry is a tab-separated line of name, the letter f, and value. A first
            // run stores camera speed 6 and all three volumes at 0.
            string saved = File.ReadAllText(prefs);
            foreach (string line in new[] { "CameraSpeed\tf\t6", "MusicVolume\tf\t0", "InterfaceVolume\tf\t0", "EffectsVolume\tf\t0" })
            {
                Assert.Contains(line + "\n", saved);
            }
            // The sliders are set with no menu opened. The Mixer show then checks that each volume
            // reached its mixer parameter in the same run.
            string first = HostRun.Run(@"
                set ControlPanel/VolumeSettings/cameraSpeedSlider 8
                set ControlPanel/VolumeSettings/musicVolumeSlider -20
                set ControlPanel/VolumeSettings/interfaceVolumeSlider -30
                set ControlPanel/VolumeSettings/effectsVolumeSlider -40
                show Mixer
                quit", prefs);
            const string mixed = "Mixer: MusicVolume=-20 InterfaceVolume=-30 EffectsVolume=-40";
            Assert.Contains(mixed, first);
            // A third process loads from the same prefs, so both slider positions and mixer values
            // must come back from what was saved.
            string next = HostRun.Run("show ControlPanel/VolumeSettings\nshow Mixer\nquit", prefs);
            // Substring drops "ControlPanel/VolumeSettings/", so only slider names and values are
            // compared, in printed order.
            Assert.Equal(new[] { "cameraSpeedSlider: Slider 8", "musicVolumeSlider: Slider -20", "interfaceVolumeSlider: Slider -30", "effectsVolumeSlider: Slider -40" },
                HostRun.Shows(next, "show ControlPanel/VolumeSettings")[0].Where(l => l.Contains(": Slider ")).Select(l => l.Substring("ControlPanel/VolumeSettings/".Length)));
            Assert.Contains(mixed, next);
        }

        [Fact]
        public void M6_MenuLobbyAndBattleMusic()
        {
            // Four Audio shows: at start, in the lobby, after disconnecting, and in a match.
            string output = HostRun.Run(@"
                show Managers/Audio
                click ControlPanel/Language/EnglishButton
                click ControlPanel/MainMenu/PlayOnlineButton
                click ControlPanel/PlayOnline/PlayButton
                wait 1
                show Managers/Audio
                click MainCanvas/LobbyCanvas/DisconnectButton
                wait 1
                show Managers/Audio
                " + PlayAMatch + @"
                show Managers/Audio
                quit");
            // For each show, keeps the lines of playing sources, cuts each at the colon and drops
            // "Managers/Audio/" (Audio.Length + 1 characters), then joins the names with commas.
            // For example, "Managers/Audio/MenuMusic: AudioSource playing" becomes "MenuMusic",
            // and a show with no playing source gives "".
            string[] playing = HostRun.Shows(output, "show " + Audio).Select(b => string.Join(",", b.Where(l => l.Contains(": AudioSource playing")).Select(l => l.Split(':')[0].Substring(Audio.Length + 1)))).ToArray();
            // One source plays in each menu state and none in the match.
            Assert.Equal(new[] { "MenuMusic", "LobbyMusic", "MenuMusic", "" }, playing);
        }
    }
}
