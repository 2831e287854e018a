// Scene 0 "Launcher", built as its scene file holds it: the roots Managers, ControlPanel and MainCanvas
// (each kept across loads and carrying a singleton), their menus, the buttons' persistent calls, the
// twelve PhotonRegion assets and the UI row prefabs that the menus instantiate.
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using B = Com.Teltara.MagicaeMundi.Host.Build;

namespace Com.Teltara.MagicaeMundi.Host
{
    public static class LauncherScene
    {
        static PhotonRegion[] regions;
        static AudioMixer mixer;
        static GameObject regionItem, resolutionItem, scenarioItem, characterItem;
        static GameObject roomRow, playerRow, botRow, resultRow, botResultRow;

        /// <summary>
        /// Managers must be built first, because the control panel's language buttons call its
        /// SelectLanguage and the Play button calls its Launcher.
        /// </summary>
        public static void Build()
        {
            GameObject managers = Managers();
            ControlPanelRoot(managers.GetComponent<SelectLanguage>(), managers.GetComponent<Launcher>());
            MainCanvasRoot();
        }

        /// <summary>
        /// Builds the Managers root: game settings, player manager, language, launcher and network
        /// scripts, and the audio sources that MainCanvasAudioManager holds in order.
        /// </summary>
        static GameObject Managers()
        {
            GameObject root = new GameObject("Managers");
            root.AddComponent<DontDestroyOnLoad>();
            GameSettings settings = root.AddComponent<GameSettings>();
            settings.gameForMobiles = Program.Mobile;
            settings.ScenariosInTheGame = Assets.Scenarios;
            settings.charactersForChoose = Assets.CharacterPreviews.Cast<Object>().ToArray();
            // The preview spot is a child of Managers, so it survives scene loads together with
            // the root.
            settings.characterPositionForChoose = B.Child(root, "CharacterPreviewSpot");
            // The third argument false leaves PlayerManager inactive, the same convention
            // MainCanvasRoot uses for its sleeping menus.
            GameObject playerManager = B.Child(root, "PlayerManager", false);
            playerManager.AddComponent<PlayerManager>();
            B.Set(settings, "playerManager", playerManager);
            // The room size limits are strings: "2" minimum, "6" maximum.
            settings.numMinPlayersInRoom = "2";
            settings.numMaxPlayersInRoom = "6";
            // The twelve region assets are made on the first read of Regions and the same array is
            // handed out after that.
            settings.avaiablePhotonRegions = Regions;
            settings.botsCharactersAvaiable = Assets.Bots;
            // Bot caps differ by build: 5 for PC and 3 for mobile.
            settings.maxNumberBOTAllowedPC = 5;
            settings.maxNumberBOTAllowedMobile = 3;
            settings.defaultMaxHealthCharacters = 100;
            root.AddComponent<GameWords>();
            root.AddComponent<LanguageSetup>();
            root.AddComponent<SelectLanguage>();
            root.AddComponent<Launcher>().steamEnabled = Program.Steam;
            // View ID 1 here; the solo room takes 2 and the two-team room 3 below, so no two
            // PhotonViews in the scene share an ID.
            root.AddComponent<PhotonView>().viewID = 1;
            root.AddComponent<PlayerNetwork>();
            // 0 menu music, 1 lobby music, 2 robot limit, 5 team change refused; 3 and 4 no script plays.
            string[] sounds = { "MenuMusic", "LobbyMusic", "RobotLimitSound", "Sound3", "Sound4", "TeamRefusedSound" };
            // Each name becomes an AudioSource at Audio/<name>, with the clip of the same name;
            // the array keeps the order of sounds, so index 5 is TeamRefusedSound.
            root.AddComponent<MainCanvasAudioManager>().audioSources = sounds.Select(s =>
            {
                AudioSource source = B.Add<AudioSource>(root, "Audio/" + s);
                source.clip = B.Asset<AudioClip>(s);
                return source;
            }).ToArray();
            return root;
        }

        /// <summary>
        /// Builds the ControlPanel root: the six menus, the language buttons, the online, display
        /// and volume settings, and the calls that link them to ControlPanel, SettingsMenu and the
        /// Managers scripts.
        /// </summary>
        static void ControlPanelRoot(SelectLanguage selectLanguage, Launcher launcher)
        {
            GameObject root = new GameObject("ControlPanel");
            root.AddComponent<DontDestroyOnLoad>();
            ControlPanel panel = root.AddComponent<ControlPanel>();
            SettingsMenu settings = root.AddComponent<SettingsMenu>();
            settings.audioMixer = Mixer;
            GameObject main = B.Child(root, "MainMenu"), online = B.Child(root, "PlayOnline"), display = B.Child(root, "Settings");
            GameObject volume = B.Child(root, "VolumeSettings"), credits = B.Child(root, "Credits"), language = B.Child(root, "Language");
            // The order fixes each menu's position: 0 language, 1 main, 2 online, 3 display, 4
            // volume, 5 credits. The display menu's VolumeSettingsButton depends on it by calling
            // ShowMenuByPosition(4).
            panel.UIObjects = new[] { language, main, online, display, volume, credits };

            // Each row holds the object name prefix, the key passed to SetLanguage and the label
            // written in that language.
            string[,] languages =
            {
                { "English", "english", "English" }, { "PortugueseBrazil", "portuguese_brazil", "Português (Brasil)" },
                { "Spanish", "spanish", "Español" }, { "Portuguese", "portuguese", "Português" },
                { "French", "french", "Français" }, { "Chinese", "chinese", "中文" }, { "Italian", "italian", "Italiano" },
                { "Greek", "greek", "Ελληνικά" }, { "Japanese", "japanese", "日本語" },
            };
            for (int i = 0; i < languages.GetLength(0); i++)
            {
                // The key is copied into a variable declared inside the loop, so each button's
                // lambda keeps its own value and not the shared i.
                string key = languages[i, 1];
                // For the first row this makes EnglishButton, which calls SetLanguage("english").
                B.Button(language, languages[i, 0] + "Button", selectLanguage, s => s.SetLanguage(key));
                B.Label(language, languages[i, 0] + "Button/Text", languages[i, 2]);
            }

            B.Button(main, "PlayOnlineButton", panel, p => p.OnClickPlayOnline());
            B.Button(main, "LanguageButton", panel, p => p.OnClickSelectLanguage());
            B.Button(main, "SettingsButton", panel, p => p.OnClickSettings());
            B.Button(main, "CreditsButton", panel, p => p.OnClickCredits());
            B.Button(main, "ExitButton", panel, p => p.OnClickExitGame());
            // Each main-menu button gets two text children, a plain one and a highlighted one,
            // such as PlayOnlineButton/PlayOnlineButton_Text.
            foreach (string b in new[] { "PlayOnlineButton", "LanguageButton", "SettingsButton", "CreditsButton", "ExitButton" })
            {
                Place(main, b + "/" + b + "_Text", b + "/" + b + "_TextHighlighted");
            }
            Place(main, "GameVersionText");

            // The child "Text" becomes the field's text component, and PlayerNameInputField gets a
            // reference back to this field.
            InputField name = Field(online, "PlayerNameInput", "Text", "EnterNamePlaceHolder_Text");
            name.gameObject.AddComponent<PlayerNameInputField>().mainInputField = name;
            // RegionsGroupItems sits under the dropdown and instantiates RegionItem for its
            // entries.
            CustomDropdown region = Dropdown(online, "SelectRegion_CustomText", "SelectRegion_Text");
            RegionsGroupItems regionList = B.Add<RegionsGroupItems>(region.gameObject, "RegionList");
            regionList.SelectRegionDropDownReference = region.gameObject;
            B.Set(regionList, "_regionListingPrefab", RegionItem);
            // Play calls Connect on the Launcher of the Managers root, which is kept across loads.
            B.Button(online, "PlayButton", launcher, l => l.Connect());
            Place(online, "PlayButton/PlayButton_Text", "PlayButton/PlayButton_TextHighlighted");
            B.Button(online, "BackButton", panel, p => p.OnClickBackToMainScreen());

            // The toggle is stored on SettingsMenu, and each change calls SetFullscreen with the
            // new state.
            settings.fullScreenToggle = B.Add<Toggle>(display, "fullScreenToggle");
            settings.fullScreenToggle.onValueChanged.AddPersistentListener(settings, (s, on) => ((SettingsMenu)s).SetFullscreen(on));
            Place(display, "fullScreenToggle/Fullscreen_Text");
            CustomDropdown resolution = Dropdown(display, "Resolution_CustomText", "Resolution_Text");
            ResolutionGroupItems resolutions = B.Add<ResolutionGroupItems>(resolution.gameObject, "ResolutionList");
            B.Set(resolutions, "customDropdownReference", resolution);
            B.Set(resolutions, "_resolutionListingPrefab", ResolutionItem);
            CustomDropdown graphics = Dropdown(display, "Graphics_CustomText", "Graphics_Text");
            // A level's index is what SetQuality receives: "Fastest" is 0 and "Fantastic" is 5.
            string[] levels = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
            for (int i = 0; i < levels.Length; i++)
            {
                // The index is copied per iteration so each item's lambda keeps its own level.
                int level = i;
                // Each entry is a button under GraphicsList. For example,
                // GraphicsList/qualityGoodItemText calls SetQuality(3) and points back to the
                // graphics dropdown as its main script.
                GameObject item = B.Button(graphics.gameObject, "GraphicsList/quality" + levels[i] + "ItemText", settings, s => s.SetQuality(level)).gameObject;
                DropdownItem dropdownItem = item.AddComponent<DropdownItem>();
                dropdownItem.mainScript = graphics;
                dropdownItem.itemTextObject = B.Add<Text>(item, "quality" + levels[i] + "Text");
            }
            // Position 4 in panel.UIObjects is the VolumeSettings menu.
            B.Button(display, "VolumeSettingsButton", panel, p => p.ShowMenuByPosition(4));
            B.Button(display, "BackButton", panel, p => p.OnClickBackToMainScreen());

            Place(volume, "cameraSpeedTitleText");
            // Camera speed runs from 1 to 10 with 6 given as its value; the three volume sliders
            // run from -80 to 0 with 0 given. Each slider passes its value to a SettingsMenu
            // setter.
            settings.cameraSpeedSlider = B.Slider(volume, "cameraSpeedSlider", 1, 10, 6, settings, (s, v) => s.SetCameraSpeed(v));
            Place(volume, "musicVolumeText");
            settings.musicVolumeSlider = B.Slider(volume, "musicVolumeSlider", -80, 0, 0, settings, (s, v) => s.SetMusicVolume(v));
            Place(volume, "interfaceVolumeText");
            settings.interfaceVolumeSlider = B.Slider(volume, "interfaceVolumeSlider", -80, 0, 0, settings, (s, v) => s.SetInterfaceVolume(v));
            Place(volume, "effectsVolumeText");
            settings.effectsVolumeSlider = B.Slider(volume, "effectsVolumeSlider", -80, 0, 0, settings, (s, v) => s.SetEffectsVolume(v));
            B.Button(volume, "BackButton", panel, p => p.OnClickBackToMainScreen());

            Place(credits, "creditsTitleText");
            B.Button(credits, "BackButton", panel, p => p.OnClickBackToMainScreen());
            // Wire runs last, after Place has made every child, so each field finds its object by
            // name.
            B.Wire(panel);
        }

        /// <summary>
        /// Builds MainCanvas with nine menus. A menu's index in names is its position in
        /// manager.UIObjects, and the sections below reach the menus by that index (2 lobby, 3 solo
        /// room, 8 character choice).
        /// </summary>
        static void MainCanvasRoot()
        {
            GameObject root = new GameObject("MainCanvas");
            root.AddComponent<DontDestroyOnLoad>();
            MainCanvasManager manager = root.AddComponent<MainCanvasManager>();
            string[] names = { "StartMenu", "LoadingCanvas", "LobbyCanvas", "CurrentRoomCanvas", "CurrentRoomWithTwoTeamsCanvas",
                "BattleResultsCanvas", "MainNotificationCanvas", "SpellBookCanvas", "SelectCharacter" };
            // Every menu but the start menu sleeps until MainCanvasManager.Start, after every Instance is
            // set; so the copies that a reload builds never wake them.
            GameObject[] menus = names.Select(n => B.Child(root, n, n == "StartMenu")).ToArray();
            // In Unity UI, later siblings are drawn over earlier ones, so moving the start menu to
            // the end puts it on top.
            menus[0].transform.SetAsLastSibling();
            manager.UIObjects = menus;
            B.Set(manager, "objsToActiveOnStart", menus.Skip(1).ToArray());
            // SelectCharacter is added before the lobby is built, because the lobby's
            // CreateRoomButton calls it.
            SelectCharacter selectCharacter = menus[8].AddComponent<SelectCharacter>();

            // The loading menu holds only a ProgressLabel, which is wired at once.
            B.Wire(menus[1].AddComponent<ProgressLabel>());

            // Lobby
            GameObject lobby = menus[2];
            LobbyCanvas lobbyCanvas = lobby.AddComponent<LobbyCanvas>();
            CreateRoom createRoom = lobby.AddComponent<CreateRoom>();
            // MainCanvasManager gets the lobby canvas by field name.
            B.Set(manager, "_lobbyCanvas", lobbyCanvas);
            Place(lobby, "JoinRoomText");
            // The room list instantiates RoomRow for each listed room.
            RoomLayoutGroup roomList = B.Add<RoomLayoutGroup>(lobby, "RoomList");
            B.Set(roomList, "_roomListingPrefab", RoomRow);
            B.Set(lobbyCanvas, "_roomLayoutGroup", roomList);
            Place(lobby, "CreateRoomText");
            Field(lobby, "RoomNameInput", "Text", "RoomName_Placeholder");
            Place(lobby, "MaxNumOfPlayersTitle_Text");
            // This input's text child is named numOfPlayers, and it has no placeholder.
            Field(lobby, "NumOfPlayersInput", "numOfPlayers", null);
            CustomDropdown scene = Dropdown(lobby, "SelectScene_CustomText", "SelectScene_Text");
            ScenarioGroupItems sceneList = B.Add<ScenarioGroupItems>(scene.gameObject, "SceneList");
            sceneList.SelectSceneDropDownReference = scene.gameObject;
            B.Set(sceneList, "_sceneListingPrefab", ScenarioItem);
            // The solo battle toggle starts on, and SetIsOnWithoutNotify sets it without firing
            // its listeners.
            B.Add<Toggle>(lobby, "soloBattleToggle").SetIsOnWithoutNotify(true);
            Place(lobby, "soloBattleToggle/SoloBattleText");
            // Create Room does not create the room itself; it opens the character choice through
            // SelectCharacter.
            B.Button(lobby, "CreateRoomButton", selectCharacter, s => s.OnClick_SelectCharacter());
            Place(lobby, "CreateRoomButton/CreateRoomButton_Text", "CreateRoomButton/CreateRoomButton_HighlightedText");
            Place(lobby, "playersAvailableTitle", "playersAvaiableNumber", "playersInRoomTitle", "playersInRoomNumber", "pingText");
            B.Button(lobby, "SpellBookButton", lobbyCanvas, l => l.OnClick_OpenSpellBook());
            B.Button(lobby, "DisconnectButton", lobbyCanvas, l => l.Disconnect());
            // Both lobby scripts are wired only after every lobby child above exists.
            B.Wire(lobbyCanvas);
            B.Wire(createRoom);

            // Solo room
            GameObject room = menus[3];
            PhotonView roomView = room.AddComponent<PhotonView>();
            roomView.viewID = 2;
            // The layout group first: its OnJoinedRoom writes soloBattle from "sb", which the canvas's reads.
            PlayerLayoutGroup players = room.AddComponent<PlayerLayoutGroup>();
            CurrentRoomCanvas roomCanvas = room.AddComponent<CurrentRoomCanvas>();
            roomCanvas._photonView = roomView;
            B.Set(manager, "_currentRoomCanvas", roomCanvas);
            // Labels are made before Wire so the canvas's text and image fields resolve.
            Place(room, "roomNameTitle", "mapTextLabel", "lockIconImage", "PlayersJoinedTitle_Text", "countPlayersText");
            B.Set(players, "_photonView", roomView);
            // The Players child is the parent that player rows are laid out under.
            B.Set(players, "playerLayoutGroupGameObject", B.Child(room, "Players"));
            B.Set(players, "playerListingPrefab", PlayerRow);
            B.Set(players, "botPlayerListingPrefab", BotRow);
            // The robot button is kept so it can be marked as master-only below.
            GameObject addRobot = B.Button(room, "AddRobotButton", players, p => p.BOTPlayerJoinRoom()).gameObject;
            Place(room, "AddRobotButton/AddRobotRoomButton_Text", "AddRobotButton/AddRobotButton_TextHighlighted");
            GameObject[] master = RoomButtons(room, roomCanvas, c => c.OnClickStartGame(), c => c.OnClickLockRoom(), c => c.OnClickLeaveRoom());
            // Start, Lock and Add Robot are master-only. Leave (master[2]) is not in the list, so
            // every player keeps it.
            B.Set(roomCanvas, "componentsOnlyForMasterClient", new[] { master[0], master[1], addRobot });
            B.Wire(roomCanvas);

            // Two teams room
            GameObject teams = menus[4];
            PhotonView teamsView = teams.AddComponent<PhotonView>();
            teamsView.viewID = 3;
            // Likewise (menus change places as they are shown, so the solo room's group may come later).
            PlayerLayoutGroupTwoTeams teamGroups = teams.AddComponent<PlayerLayoutGroupTwoTeams>();
            CurrentRoomWithTwoTeamsCanvas teamsCanvas = teams.AddComponent<CurrentRoomWithTwoTeamsCanvas>();
            teamsCanvas.PhotonView = teamsView;
            Place(teams, "roomNameTitle", "mapTextLabel", "lockIconImage", "countPlayersText", "PlayersTeamATitle_Text");
            GameObject teamA = B.Child(teams, "TeamA");
            B.Add<Button>(teams, "goToTeamAButton");
            Place(teams, "PlayersTeamBTitle_Text");
            GameObject teamB = B.Child(teams, "TeamB");
            B.Add<Button>(teams, "goToTeamBButton");
            // layoutGroups index 0 is Team A and index 1 is Team B.
            B.Set(teamGroups, "layoutGroups", new[] { teamA, teamB });
            B.Set(teamGroups, "_playerListingPrefab", PlayerRow);
            master = RoomButtons(teams, teamsCanvas, c => c.OnClickStartGame(), c => c.OnClickLockRoom(), c => c.OnClickLeaveRoom());
            // Start and Lock are master-only here too; the two-team room has no robot button.
            B.Set(teamsCanvas, "componentsOnlyForMasterClient", new[] { master[0], master[1] });
            B.Wire(teamsCanvas);
            B.Wire(teamGroups);

            // Battle results
            GameObject results = menus[5];
            BattleResultsInfoPanel resultsPanel = results.AddComponent<BattleResultsInfoPanel>();
            Place(results, "BattleResultsInfo_Text", "BattleResultsMessage_Text", "battleResultsMessageText");
            // The Results child instantiates the player row or the bot row for each result.
            BattleResultsInfoLayoultGroup resultRows = B.Add<BattleResultsInfoLayoultGroup>(results, "Results");
            B.Set(resultRows, "battleResultsInfoPrefab", ResultRow);
            B.Set(resultRows, "botBattleResultsInfoPrefab", BotResultRow);
            // The panel receives the group's GameObject, not the component.
            B.Set(resultsPanel, "BattleResultsInfoLayoultGroupObj", resultRows.gameObject);
            B.Button(results, "ExitButton", resultsPanel, p => p.On_ClickExitBattleResults());
            Place(results, "ExitButton/BattleResultsExitButton_Text", "ExitButton/BattleResultsExitButton_TextHighlighted");
            B.Wire(resultsPanel);

            // Notification: hidden until ShowNotification
            FadingNotification notification = B.Add<FadingNotification>(menus[6], "Notification");
            // The notification stays inactive until it is shown.
            notification.gameObject.SetActive(false);
            notification.titleObj = B.Add<Text>(notification.gameObject, "Title");
            notification.descriptionObj = B.Add<Text>(notification.gameObject, "Description");
            B.Set(manager, "fadingNotificationElement", notification);

            // Spell book: a group per category in SpellBook's order, each with its title and spells
            GameObject bookObject = menus[7];
            SpellBook book = bookObject.AddComponent<SpellBook>();
            Place(bookObject, "spellBookTitle");
            // The categories, titles and Assets.Spells[c] are matched by index, so all three must
            // keep the same order.
            string[] categories = { "weaponSpells", "basicSpells", "superSpells", "basicShields", "healingSpells", "advancedShields" };
            string[] titles = { "meleeAttacksTitle", "basicAttacksTitle", "superAttacksTitle", "basicShieldsTitle", "healingPowersTitle", "advancedShieldsTitle" };
            for (int c = 0; c < categories.Length; c++)
            {
                GameObject group = B.Child(bookObject, categories[c]);
                Place(group, titles[c]);
                // For each spell, the code makes a button named after the spell under the group
                // and gives it a SpellInSpellBook that holds the spell. The wired entries are
                // stored in the book field named after the category, for example weaponSpells.
                B.Set(book, categories[c], Assets.Spells[c].Select(spell =>
                {
                    GameObject go = new GameObject(spell.name);
                    // Passing false to SetParent keeps the local transform rather than the world
                    // position.
                    go.transform.SetParent(group.transform, false);
                    go.AddComponent<Button>();
                    SpellInSpellBook entry = go.AddComponent<SpellInSpellBook>();
                    entry.spell = spell;
                    return B.Wire(entry);
                }).ToArray());
            }
            // Range(1, 6) yields 1 to 6, so this makes the slots SelectedSpells/Slot1 through
            // Slot6.
            B.Set(book, "spells_selected_Image", Enumerable.Range(1, 6).Select(i => B.Add<Image>(bookObject, "SelectedSpells/Slot" + i)).ToArray());
            Place(bookObject, "InfoPanel/spell_infoPanel_image", "InfoPanel/spell_infoPanel_name", "InfoPanel/spell_infoPanel_text");
            B.Button(bookObject, "BackButton", book, b => b.BackButton());
            B.Wire(book);

            // Character choice
            GameObject select = menus[8];
            CustomDropdown characters = Dropdown(select, "SelectCharacter_CustomText", "SelectCharacter_Text");
            CharacterGroupItems characterList = B.Add<CharacterGroupItems>(characters.gameObject, "CharacterList");
            characterList.SelectCharacterDropDownReference = characters.gameObject;
            B.Set(characterList, "_characterListingPrefab", CharacterItem);
            // The start button gets no persistent call; its StartButton script handles the click.
            B.Add<Button>(select, "StartButton").gameObject.AddComponent<StartButton>();
            Place(select, "StartButton/StartButton_Text", "StartButton/StartButton_TextHighlighted");
            B.Button(select, "BackButton", selectCharacter, s => s.BackButton());
            // SelectCharacter is wired last, once the dropdown, start button and back button
            // exist.
            B.Wire(selectCharacter);
        }

        /// <summary>Objects at paths, for Wire to find by the field's name.</summary>
        static void Place(GameObject parent, params string[] paths)
        {
            // This only creates the objects and keeps nothing, since Wire finds them later by
            // name.
            foreach (string path in paths)
            {
                B.Child(parent, path);
            }
        }

        /// <summary>An input field with its text child and, if named, its placeholder.</summary>
        static InputField Field(GameObject parent, string path, string text, string placeholder)
        {
            // The child named by text becomes the field's text component.
            InputField field = B.Add<InputField>(parent, path);
            field.textComponent = B.Add<Text>(field.gameObject, text);
            // A null placeholder means no placeholder child, as for NumOfPlayersInput.
            if (placeholder != null)
            {
                B.Child(field.gameObject, placeholder);
            }
            return field;
        }

        /// <summary>A dropdown: its header Button opens or closes it, label is its title text.</summary>
        static CustomDropdown Dropdown(GameObject parent, string path, string label)
        {
            CustomDropdown dropdown = B.Add<CustomDropdown>(parent, path);
            // The button goes on the same path as the dropdown, so clicking the header calls
            // Animate.
            B.Button(parent, path, dropdown, d => d.Animate());
            B.Child(dropdown.gameObject, label);
            return dropdown;
        }

        /// <summary>A room screen's Start, Lock and Leave buttons with their two labels each.</summary>
        static GameObject[] RoomButtons<T>(GameObject room, T canvas, System.Action<T> start, System.Action<T> lockRoom, System.Action<T> leave) where T : Object
        {
            // The order is fixed: 0 Start, 1 Lock, 2 Leave. Callers pick 0 and 1 as the
            // master-only buttons.
            GameObject[] buttons =
            {
                B.Button(room, "StartMatchButton", canvas, start).gameObject,
                B.Button(room, "LockRoomButton", canvas, lockRoom).gameObject,
                B.Button(room, "LeaveRoomButton", canvas, leave).gameObject,
            };
            foreach (GameObject b in buttons)
            {
                // The labels are named after each button, for example StartMatchButton_Text and
                // StartMatchButton_TextHighlighted.
                Place(b, b.name + "_Text", b.name + "_TextHighlighted");
            }
            return buttons;
        }

        static PhotonRegion[] Regions
        {
            get
            {
                if (regions == null)
                {
                    (string, CloudRegionCode)[] list =
                    {
                        ("USA West", CloudRegionCode.usw), ("USA East", CloudRegionCode.us), ("South Korea", CloudRegionCode.kr),
                        ("South America", CloudRegionCode.sa), ("Russia East", CloudRegionCode.rue), ("Russia", CloudRegionCode.ru),
                        ("Japan", CloudRegionCode.jp), ("India", CloudRegionCode.@in), ("Europe", CloudRegionCode.eu),
                        ("Canada East", CloudRegionCode.cae), ("Australia", CloudRegionCode.au), ("Asia", CloudRegionCode.asia),
                    };
                    // Each asset's object name and regionName are both the display name, for
                    // example "Japan" with CloudRegionCode.jp.
                    regions = list.Select(r =>
                    {
                        PhotonRegion region = ScriptableObject.CreateInstance<PhotonRegion>();
                        region.name = region.regionName = r.Item1;
                        region.cloudRegionCode = r.Item2;
                        return region;
                    }).ToArray();
                }
                return regions;
            }
        }

        /// <summary>
        /// The mixer is made once and exposes three parameters at 0, one for each of the music,
        /// interface and effects volume sliders.
        /// </summary>
        static AudioMixer Mixer
        {
            get
            {
                if (mixer == null)
                {
                    mixer = new AudioMixer("MainMixer");
                    mixer.Expose("MusicVolume", 0);
                    mixer.Expose("InterfaceVolume", 0);
                    mixer.Expose("EffectsVolume", 0);
                }
                return mixer;
            }
        }

        // Row prefabs, made once.
        static GameObject RegionItem { get { return regionItem ?? (regionItem = Item("RegionItem", false)); } }
        /// <summary>
        /// Items are built by Item; only ScenarioItem also gets an Image.
        /// </summary>
        static GameObject ResolutionItem { get { return resolutionItem ?? (resolutionItem = Item("ResolutionItem", false)); } }
        static GameObject ScenarioItem { get { return scenarioItem ?? (scenarioItem = Item("ScenarioItem", true)); } }
        static GameObject CharacterItem { get { return characterItem ?? (characterItem = Item("CharacterItem", false)); } }
        /// <summary>
        /// Rows are built by Row; only RoomRow also gets a Button.
        /// </summary>
        static GameObject RoomRow { get { return roomRow ?? (roomRow = Row<RoomListing>("RoomListing", true)); } }
        static GameObject PlayerRow { get { return playerRow ?? (playerRow = Row<PlayerListing>("PlayerListing", false)); } }
        static GameObject BotRow { get { return botRow ?? (botRow = Row<BOTPlayerListing>("BOTPlayerListing", false)); } }
        static GameObject ResultRow { get { return resultRow ?? (resultRow = Row<BattleResultsInfoListing>("BattleResultsInfoListing", false)); } }

        // Not wired: its PhotonView field is the bot's, set at run time.
        static GameObject BotResultRow
        {
            get
            {
                if (botResultRow == null)
                {
                    // The row's two text fields are filled by hand with children of the same
                    // names.
                    botResultRow = Engine.NewPrefab("BOTBattleResultsInfoListing");
                    BOTBattleResultsInfoListing row = botResultRow.AddComponent<BOTBattleResultsInfoListing>();
                    B.Set(row, "playerNameText", B.Add<Text>(botResultRow, "playerNameText"));
                    B.Set(row, "playerKillsText", B.Add<Text>(botResultRow, "playerKillsText"));
                }
                return botResultRow;
            }
        }

        /// <summary>A dropdown item: DropdownItem + Button (+ Image), its text in a child.</summary>
        static GameObject Item(string name, bool image)
        {
            // Every item gets a Button, and its DropdownItem shows text through the child "Text".
            // mainScript is left unset here, unlike the graphics items.
            GameObject prefab = Engine.NewPrefab(name);
            prefab.AddComponent<Button>();
            if (image)
            {
                prefab.AddComponent<Image>();
            }
            prefab.AddComponent<DropdownItem>().itemTextObject = B.Add<Text>(prefab, "Text");
            return prefab;
        }

        /// <summary>A row: its script (+ Button) and a child per Text, Image or Button field.</summary>
        static GameObject Row<T>(string name, bool button) where T : Component
        {
            GameObject prefab = Engine.NewPrefab(name);
            if (button)
            {
                prefab.AddComponent<Button>();
            }
            // The component is wired as soon as it is added, so each of its Text, Image or Button
            // fields gets a child in the prefab.
            B.Wire(prefab.AddComponent<T>());
            return prefab;
        }
    }
}
