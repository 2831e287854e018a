/*
 * Keeps every piece of on-screen text for the game as a public string on one shared component, and
 * swaps the whole set between nine languages. Awake makes the first copy that wakes the static
 * Instance and destroys the game object of any later copy, so other scripts reach the texts
 * through GameWords.Instance. Each SetLanguageTo method overwrites all the text fields in one pass
 * with literal strings. Nothing is loaded from files, and no on-screen text is refreshed here.
 * Until one of those methods runs, the fields hold whatever values were saved in the inspector.
 */
using UnityEngine;
using UnityEngine.UI;

//*********************************************
//**____________________________________GAME WORDS
//________________________JANUARY-8-2020
/// 
// THIS SCRIPT STORE ALL THE LANGUAGE TEXTS
// AFTER SIMPLE ADD THE WORDTEXT FUNCTION
// CONNECT THE TEXT AREA IN THE INSPECTOR
// AND MAKE THE NEW TEXT VARIABLE
//
//*********************************************

namespace Com.Teltara.MagicaeMundi
{
  /// <summary>
  /// One component carries all the game's texts as plain fields instead of a lookup table, so every
  /// text is reached by its field name. Adding a text means declaring a field here and assigning it
  /// in every SetLanguageTo method below. If a method skips the new field, that field keeps
  /// whichever language was set before.
  /// </summary>
  public class GameWords : MonoBehaviour
  {

    #region Public Fields

    // THE CREATED INSTANCE WILL BE VISIBLE FOR ALL THE SCRIPTS
    public static GameWords Instance;

    /// <summary>
    /// Every text field is public and also marked SerializeField, so Unity saves its inspector
    /// value with the scene or prefab, and any script can both read and overwrite it. The number in
    /// each name is only part of the name. Numbers are not in declaration order: 58 sits among the
    /// first buttons and 72 to 75 sit after 16. The number 46 is used twice, so a text must be
    /// found by its full name, never by its number alone.
    /// </summary>
    [SerializeField]
    public string var_01_PlayOnlineButton;
    [SerializeField]
    public string var_02_LanguageButton;
    [SerializeField]
    public string var_03_SettingsButton;
    /// <summary>
    /// Declared with the start-page buttons even though its number is 58; every language method
    /// assigns it in the same start-page group.
    /// </summary>
    [SerializeField]
    public string var_58_CreditsButton;
    [SerializeField]
    public string var_04_ExitGameButton;
    [SerializeField]
    public string var_05_PlayButton;
    [SerializeField]
    public string var_06_EnterNamePlaceHolder;
    [SerializeField]
    public string var_07_SelectRegionCustomText;
    [SerializeField]
    public string var_08_FullscreenText;
    [SerializeField]
    public string var_09_ResolutionText;
    [SerializeField]
    public string var_10_GraphicsText;
    /// <summary>
    /// Six quality labels run from Fastest to Fantastic in declaration order, and every language
    /// method assigns them in that same order. Their field names keep the English level names even
    /// where a translation uses other words, such as Rápido for Fastest.
    /// </summary>
    [SerializeField]
    public string var_11_QualityFastestText;
    [SerializeField]
    public string var_12_QualityFastText;
    [SerializeField]
    public string var_13_QualitySimpleText;
    [SerializeField]
    public string var_14_QualityGoodText;
    [SerializeField]
    public string var_15_QualityBeautifulText;
    [SerializeField]
    public string var_16_QualityFantasticText;

    /// <summary>
    /// Camera speed is declared and assigned together with the three volume labels; every language
    /// method puts all four under its volume-page group.
    /// </summary>
    [SerializeField]
    public string var_72_CameraSpeedTitleText;
    [SerializeField]
    public string var_73_InterfaceVolumeText;
    [SerializeField]
    public string var_74_MusicVolumeText;
    [SerializeField]
    public string var_75_EffectsVolumeText;

    [SerializeField]
    public string var_59_CreditsTitleText;

    /// <summary>
    /// Holds the loading label; the language methods assign it under a group of its own, between
    /// the credits title and the rooms page.
    /// </summary>
    [SerializeField]
    public string var_17_ProgressLabelText;

    /// <summary>
    /// The room-screen texts come in two kinds. Some are section titles (18, 19, 76, 77), and some
    /// are button, dropdown or input texts (21 to 24). In English the title for making a room reads
    /// "MAKE A ROOM:" while the button reads "Create Room", so the two are kept as separate fields.
    /// </summary>
    [SerializeField]
    public string var_18_JoinRoomText;
    [SerializeField]
    public string var_19_CreateRoomText;
    [SerializeField]
    public string var_20_SoloBattleText;
    [SerializeField]
    public string var_76_PlayersAvailableText;
    [SerializeField]
    public string var_77_PlayersInRoomText;
    [SerializeField]
    public string var_21_CreateRoomButton;
    [SerializeField]
    public string var_22_SelectSceneDropDown;
    [SerializeField]
    public string var_23_RoomNameInput;
    [SerializeField]
    public string var_24_NumPlayersRoom;

    /// <summary>
    /// The name and player labels for listings carry their own trailing colon in every language.
    /// Any value shown next to them is appended by whatever code reads the field.
    /// </summary>
    [SerializeField]
    public string var_25_RoomListingName;
    [SerializeField]
    public string var_26_PlayerListingName;
    /// <summary>
    /// These three team-page texts have twins at 40 to 42 for the online lobby. Both sets are
    /// assigned in every language and usually match. They are still separate fields, and some
    /// translations differ between them (Spanish "Bloquear Sala" against "Bloquear sala"). A change
    /// to one set therefore does not reach the other.
    /// </summary>
    [SerializeField]
    public string var_27_StartMatchButtonText;
    [SerializeField]
    public string var_28_LockRoomButtonText;
    [SerializeField]
    public string var_29_LeaveRoomButtonText;

    [SerializeField]
    public string var_30_PlayersJoinedText;
    /// <summary>
    /// Declared as 85 but kept with the line-up page texts, between the joined-players title and
    /// the character selection title.
    /// </summary>
    [SerializeField]
    public string var_85_AddRobotButtonText;
    [SerializeField]
    public string var_31_SelectCharacterText;
    [SerializeField]
    public string var_32_StartButtonText;

    /// <summary>
    /// The three message fields are told apart only by their number, so the text decides which
    /// outcome each one is for. In English, 01 is "You Lose...", 02 is "You Win!" and 03 is "Your
    /// Team Win!". Every language keeps that same lose, win, team-win order.
    /// </summary>
    [SerializeField]
    public string var_33_BattleResultsInfoText;
    [SerializeField]
    public string var_34_BattleResultsMessage01Text;
    [SerializeField]
    public string var_35_BattleResultsMessage02Text;
    [SerializeField]
    public string var_36_BattleResultsMessage03Text;
    [SerializeField]
    public string var_37_BattleResultsPlayerName;
    [SerializeField]
    public string var_38_BattleResultsPlayerKills;
    [SerializeField]
    public string var_39_BattleResultsExitButton;
    /// <summary>
    /// Lobby twins of the team-page start, lock and leave texts. They are assigned right after the
    /// results page in every language method.
    /// </summary>
    [SerializeField]
    public string var_40_StartMatchButtonText;
    [SerializeField]
    public string var_41_LockRoomButtonText;
    [SerializeField]
    public string var_42_LeaveRoomButtonText;

    [SerializeField]
    public string var_43_PlayersTeamAText;
    [SerializeField]
    public string var_44_PlayersTeamBText;
    /// <summary>
    /// Kill-feed pieces. 45 is a lower-case verb (English "killed") and the other is a player label
    /// with a colon. Neither value has leading or trailing spaces, so any sentence built from them
    /// must add its own spacing.
    /// </summary>
    [SerializeField]
    public string var_45_PlayerKilledOtherText;
    [SerializeField]
    public string var_46_PlayerKilledOther02Text;

    /// <summary>
    /// The power labels start at 46 again, the same number as the kill-feed label just above, and
    /// end at 49 while their own suffixes run 1 to 4.
    /// </summary>
    [SerializeField]
    public string var_46_power1;
    [SerializeField]
    public string var_47_power2;
    [SerializeField]
    public string var_48_power3;
    [SerializeField]
    public string var_49_power4;
    [SerializeField]
    public string var_50_ResumeButtonText;
    [SerializeField]
    public string var_51_LeaveMatchButtonText;

    /// <summary>
    /// Each notification has a title field and a description field, and the number in the field
    /// name ties the pair together. The language methods label these groups as Photon errors. The
    /// pairs are declared in the order 32766, 32764, 32765, and every method assigns them in that
    /// same order.
    /// </summary>
    [SerializeField]
    public string var_52_Notification_32766_Title;
    [SerializeField]
    public string var_53_Notification_32766_Description;

    [SerializeField]
    public string var_54_Notification_32764_Title;
    [SerializeField]
    public string var_55_Notification_32764_Description;

    [SerializeField]
    public string var_56_Notification_32765_Title;
    [SerializeField]
    public string var_57_Notification_32765_Description;

    /// <summary>
    /// Twelve region display names. The field name keeps the region key, while the text is what the
    /// player sees. Some texts are shorter than their key (English "CANADA" for CANADA_EAST) or
    /// contain a comma as part of the text. Nothing here maps a region key to its field, so that
    /// mapping lives in whatever code reads these fields.
    /// </summary>
    [SerializeField]
    public string var_60_PhotonRegion_USA_WEST;
    [SerializeField]
    public string var_61_PhotonRegion_USA_EAST;
    [SerializeField]
    public string var_62_PhotonRegion_SOUTH_KOREA;
    [SerializeField]
    public string var_63_PhotonRegion_SOUTH_AMERICA;
    [SerializeField]
    public string var_64_PhotonRegion_RUSSIA_EAST;
    [SerializeField]
    public string var_65_PhotonRegion_RUSSIA;
    [SerializeField]
    public string var_66_PhotonRegion_JAPAN;
    [SerializeField]
    public string var_67_PhotonRegion_INDIA;
    [SerializeField]
    public string var_68_PhotonRegion_EUROPE;
    [SerializeField]
    public string var_69_PhotonRegion_CANADA_EAST;
    [SerializeField]
    public string var_70_PhotonRegion_AUSTRALIA;
    [SerializeField]
    public string var_71_PhotonRegion_ASIA;

    /// <summary>
    /// The one text in the "Essential Texts" group of every language method.
    /// </summary>
    [SerializeField]
    public string var_78_SpellBookTitle;

    /// <summary>
    /// Six section titles that the language methods group under "Purchases Texts", split into
    /// attack titles (79 to 81) and shield or healing titles (82 to 84).
    /// </summary>
    [SerializeField]
    public string var_79_MeleeAttacksTitle;
    [SerializeField]
    public string var_80_BasicAttacksTitle;
    [SerializeField]
    public string var_81_SuperAttacksTitle;

    [SerializeField]
    public string var_82_BasicShieldsTitle;
    [SerializeField]
    public string var_83_HealingPowersTitle;
    [SerializeField]
    public string var_84_AdvancedShieldsTitle;

    /// <summary>
    /// Declared last and assigned last in every language method, after the purchase titles and
    /// outside any group comment.
    /// </summary>
    [SerializeField]
    public string var_86_RobotText;

    #endregion



    #region Mono Methods

    /// <summary>
    /// Keeps one shared copy. The first GameWords to wake stores itself in the static Instance. Any
    /// later one destroys its whole game object, which also removes every other component on that
    /// object. Unity's overloaded == treats a destroyed object as null, so once the stored copy's
    /// object is destroyed, the next GameWords to wake takes its place. Awake order between
    /// different objects is not fixed, so a script reading Instance from its own Awake may still
    /// find it null. Start runs only after the Awake calls of the objects loaded with the scene. No
    /// language is chosen here, so the inspector values stand until a SetLanguageTo call.
    /// </summary>
    void Awake()
    // WHEN LOADING THE SCRIPT
    {

      // IF THE INSTANCE IS NOT CREATED - SO IF NULL OR EMPTY
      if (Instance == null)
      {

        // ASSIGN IF TO THIS GAME INSTANCE
        Instance = this;

      } else {
        // IF THE INSTANCE IS ALREADY CREATED
        // DESTROY THIS ADDITIONAL INSTANCE
        Destroy(this.gameObject);

      }

    }
    #endregion



    #region Public Methods
    //________________________________SET LANGUAGE
    public void SetLanguageToEnglish()
    {

      // Start Page - Buttons
      var_01_PlayOnlineButton = "PLAY ONLINE";
      // Each SetLanguageTo method assigns every text field, grouped by screen in the same order.
      // After any one call, no field still holds text from an earlier language or from the
      // inspector. These methods only store strings: a label that copied a field earlier keeps the
      // old text until its owner reads the field again. They are instance methods, so callers
      // normally reach them through Instance.
      var_02_LanguageButton = "LANGUAGE";
      var_03_SettingsButton = "SETTINGS";
      var_58_CreditsButton = "CREDITS";
      var_04_ExitGameButton = "EXIT GAME";

      // Before Connecting
      var_05_PlayButton = "PLAY";
      // The ellipsis is part of the stored placeholder text, so readers of this field add nothing
      // to it.
      var_06_EnterNamePlaceHolder = "Enter your Name...";
      var_07_SelectRegionCustomText = "SELECT YOUR REGION";

      // Settings Page
      var_08_FullscreenText = "FULLSCREEN";
      var_09_ResolutionText = "SELECT RESOLUTION";
      var_10_GraphicsText = "SELECT GRAPHICS";
      // The six quality labels are assigned in the same Fastest-to-Fantastic order as their
      // declarations. Each language replaces the wording, while the field that each label lands in
      // stays the same.
      var_11_QualityFastestText = "Fastest";
      var_12_QualityFastText = "Fast";
      var_13_QualitySimpleText = "Simple";
      var_14_QualityGoodText = "Good";
      var_15_QualityBeautifulText = "Beautiful";
      var_16_QualityFantasticText = "Fantastic";

      // Volume Page
      var_72_CameraSpeedTitleText = "CAMERA SPEED";
      // Camera speed shares this group with the three volume labels, so a change to the volume
      // page's texts must include it.
      var_73_InterfaceVolumeText = "INTERFACE VOLUME";
      var_74_MusicVolumeText = "MUSIC VOLUME";
      var_75_EffectsVolumeText = "EFFECTS VOLUME";

      // Credits Page
      var_59_CreditsTitleText = "CREDITS";

      // Return Text
      var_17_ProgressLabelText = "Loading...";

      // Rooms Page
      var_18_JoinRoomText = "JOIN IN A ROOM:";
      // The section title for making a room ("MAKE A ROOM:") and the button text for it ("Create
      // Room") are different strings in separate fields.
      var_19_CreateRoomText = "MAKE A ROOM:";
      var_20_SoloBattleText = "Solo Battle";
      var_76_PlayersAvailableText = "PLAYERS AVAILABLE:";
      var_77_PlayersInRoomText = "PLAYERS IN ROOMS:";
      var_21_CreateRoomButton = "Create Room";
      var_22_SelectSceneDropDown = "SELECT SCENARIO";
      var_23_RoomNameInput = "Enter the Room Name...";
      var_24_NumPlayersRoom = "Max number of players";

      // Team Page
      var_25_RoomListingName = "Name:";
      // Both listing labels end with a colon that is part of the text, so the value shown beside
      // them needs no separator of its own.
      var_26_PlayerListingName = "Player:";
      var_27_StartMatchButtonText = "Start Game";
      var_28_LockRoomButtonText = "Lock Room";
      var_29_LeaveRoomButtonText = "Leave Room";

      // Line Up Page
      var_30_PlayersJoinedText = "PLAYERS JOINED:";
      // The robot button text is assigned in the line-up group even though its number, 85, is far
      // from its neighbours.
      var_85_AddRobotButtonText = "Add Robot";
      var_31_SelectCharacterText = "SELECT CHARACTER";
      var_32_StartButtonText = "Start!";

      // Result Page
      var_33_BattleResultsInfoText = "BATTLE INFORMATIONS";
      // The message number only orders the fields: 01 is the losing text, 02 the winning text and
      // 03 the team-win text, the same in every language.
      var_34_BattleResultsMessage01Text = "You Lose...";
      var_35_BattleResultsMessage02Text = "You Win!";
      var_36_BattleResultsMessage03Text = "Your Team Win!";
      var_37_BattleResultsPlayerName = "Name:";
      var_38_BattleResultsPlayerKills = "Killed:";
      var_39_BattleResultsExitButton = "Exit";

      // Online Lobby Page
      var_40_StartMatchButtonText = "Start Game";
      // These lobby texts repeat the team-page strings word for word in English, but they are
      // stored separately, so each pair must be changed together to stay alike.
      var_41_LockRoomButtonText = "Lock Room";
      var_42_LeaveRoomButtonText = "Leave Room";

      // Over Pages
      var_43_PlayersTeamAText = "PLAYERS TEAM A";
      var_44_PlayersTeamBText = "PLAYERS TEAM B";
      // "killed" is lower case with no spaces around it, so whatever joins it to player names
      // supplies the spacing; the next field is a separate "Player:" label.
      var_45_PlayerKilledOtherText = "killed";
      var_46_PlayerKilledOther02Text = "Player:";

      // Power Texts
      var_46_power1 = "Power 1";
      // The power label strings count 1 to 4, while the fields carrying them are numbered 46 to
      // 49.
      var_47_power2 = "Power 2";
      var_48_power3 = "Power 3";
      var_49_power4 = "Power 4";

      // In Game
      var_50_ResumeButtonText = "RESUME";
      var_51_LeaveMatchButtonText = "LEAVE MATCH";

      // Photon Error - 32766
      var_52_Notification_32766_Title = "INVALID ROOM NAME";
      // Title and description for the same notification number are assigned as a pair. Changing
      // one without the other leaves the two halves of a notification out of step.
      var_53_Notification_32766_Description = "A Room with this name already exists";

      // Photon Error - 32764
      var_54_Notification_32764_Title = "ROOM LOCKED";
      var_55_Notification_32764_Description = "Failed to join room. Room was locked";

      // Photon Error - 32765
      var_56_Notification_32765_Title = "ROOM FULL";
      var_57_Notification_32765_Description = "Failed to join room. Room was full";



      // Photon Regions
      var_60_PhotonRegion_USA_WEST = "USA, WEST";
      // The comma in "USA, WEST" and similar texts belongs to the displayed string; no code here
      // splits or rebuilds region names.
      var_61_PhotonRegion_USA_EAST = "USA, EAST";
      var_62_PhotonRegion_SOUTH_KOREA = "SOUTH, KOREA";
      var_63_PhotonRegion_SOUTH_AMERICA = "SOUTH, AMERICA";
      var_64_PhotonRegion_RUSSIA_EAST = "RUSSIA, EAST";
      var_65_PhotonRegion_RUSSIA = "RUSSIA";
      var_66_PhotonRegion_JAPAN = "JAPAN";
      var_67_PhotonRegion_INDIA = "INDIA";
      var_68_PhotonRegion_EUROPE = "EUROPE";
      var_69_PhotonRegion_CANADA_EAST = "CANADA";
      var_70_PhotonRegion_AUSTRALIA = "AUSTRALIA";
      var_71_PhotonRegion_ASIA = "ASIA";

      // Essential Texts
      var_78_SpellBookTitle = "SPELL BOOK";

      // Purchases Texts
      var_79_MeleeAttacksTitle = "MELEE ATTACKS";
      // The six purchase section titles are assigned in their declaration order, attacks first and
      // then shields and healing.
      var_80_BasicAttacksTitle = "BASIC ATTACKS";
      var_81_SuperAttacksTitle = "SUPER ATTACKS";
      var_82_BasicShieldsTitle = "BASIC SHIELDS";
      var_83_HealingPowersTitle = "HEALING POWERS";
      var_84_AdvancedShieldsTitle = "ADVANCED SHIELDS";

      // Last assignment of the method. A new text field needs a matching line in all nine
      // SetLanguageTo methods. A method that lacks it leaves that field holding the language set
      // before.
      var_86_RobotText = "Robot";
	  
    } // SET LANGUAGE TO ENGLISH



    //________________________________SET LANGUAGE
    public void SetLanguageToPortugueseBrazil()
    {

      // Start Page - Buttons
      var_01_PlayOnlineButton = "JOGAR ONLINE";
      // Brazilian Portuguese set, covering the same fields in the same groups and order as
      // English. Every string here is the same as in SetLanguageToPortuguese, so a change made to
      // one of the two methods has to be copied to the other for them to stay alike.
      var_02_LanguageButton = "IDIOMA";
      var_03_SettingsButton = "CONFIGURAÇÕES";
      var_58_CreditsButton = "CRÉDITOS";
      var_04_ExitGameButton = "SAIR DO JOGO";

      // Before Connecting
      var_05_PlayButton = "JOGAR";
      var_06_EnterNamePlaceHolder = "Insira seu Nome...";
      var_07_SelectRegionCustomText = "SELECIONAR REGIÃO";

      // Settings Page
      var_08_FullscreenText = "TELA CHEIA";
      var_09_ResolutionText = "RESOLUÇÃO";
      var_10_GraphicsText = "GRÁFICOS";
      // The quality words here are not literal translations of the English ones; each still goes
      // into the field for its level, so Rápido is the Fastest label and Ultra the Fantastic
      // label.
      var_11_QualityFastestText = "Rápido";
      var_12_QualityFastText = "Básico";
      var_13_QualitySimpleText = "Baixo";
      var_14_QualityGoodText = "Médio";
      var_15_QualityBeautifulText = "Alto";
      var_16_QualityFantasticText = "Ultra";

      // Volume Page
      var_72_CameraSpeedTitleText = "VELOCIDADE DA CÂMERA";
      var_73_InterfaceVolumeText = "VOLUME DA INTERFACE";
      var_74_MusicVolumeText = "VOLUME DA MÚSICA";
      var_75_EffectsVolumeText = "VOLUME DOS EFEITOS";

      // Credits Page
      var_59_CreditsTitleText = "CRÉDITOS";

      // Return Text
      var_17_ProgressLabelText = "Carregando...";

      // Rooms Page
      var_18_JoinRoomText = "ACESSAR SALA...";
      var_19_CreateRoomText = "CRIAR SALA:";
      var_20_SoloBattleText = "Batalha Solo";
      var_76_PlayersAvailableText = "JOGADORES DISPONÍVEIS:";
      var_77_PlayersInRoomText = "JOGADORES EM SALAS:";
      var_21_CreateRoomButton = "Criar Sala";
      var_22_SelectSceneDropDown = "SELECIONAR CENÁRIO";
      var_23_RoomNameInput = "Insira o Nome da Sala...";
      var_24_NumPlayersRoom = "Número máx. de Jogadores";

      // Team Page
      var_25_RoomListingName = "Nome:";
      var_26_PlayerListingName = "Jogador:";
      var_27_StartMatchButtonText = "Iniciar Jogo";
      var_28_LockRoomButtonText = "Trancar Sala";
      var_29_LeaveRoomButtonText = "Sair da Sala";

      // Line Up Page
      var_30_PlayersJoinedText = "JOGADORES NA SALA:";
      var_85_AddRobotButtonText = "Adicionar Robô";
      var_31_SelectCharacterText = "ESCOLHER PERSONAGEM";
      var_32_StartButtonText = "Começar!";

      // Result Page
      var_33_BattleResultsInfoText = "INFORMAÇÕES DA PARTIDA";
      // Same outcome order as English: 01 holds the losing text, 02 the winning text and 03 the
      // team-win text.
      var_34_BattleResultsMessage01Text = "Você perdeu...";
      var_35_BattleResultsMessage02Text = "Você venceu!";
      var_36_BattleResultsMessage03Text = "Seu time venceu!";
      var_37_BattleResultsPlayerName = "Nome:";
      var_38_BattleResultsPlayerKills = "Matou:";
      var_39_BattleResultsExitButton = "Sair";

      // Online Lobby Page
      var_40_StartMatchButtonText = "Iniciar Jogo";
      var_41_LockRoomButtonText = "Trancar Sala";
      var_42_LeaveRoomButtonText = "Sair da Sala";

      // Over Pages
      var_43_PlayersTeamAText = "JOGADORES EQUIPE A";
      var_44_PlayersTeamBText = "JOGADORES EQUIPE B";
      // The kill verb stays lower case without surrounding spaces, as in every language, so the
      // code that builds kill messages controls the spacing.
      var_45_PlayerKilledOtherText = "matou";
      var_46_PlayerKilledOther02Text = "Jogador:";

      // Power Texts
      var_46_power1 = "Poder 1";
      var_47_power2 = "Poder 2";
      var_48_power3 = "Poder 3";
      var_49_power4 = "Poder 4";

      // In Game
      var_50_ResumeButtonText = "RESUMIR";
      var_51_LeaveMatchButtonText = "DEIXAR PARTIDA";

      // Photon Error - 32766
      var_52_Notification_32766_Title = "NOME DE SALA INVÁLIDO";
      var_53_Notification_32766_Description = "Uma sala com esse nome já foi criada";

      // Photon Error - 32764
      var_54_Notification_32764_Title = "SALA TRANCADA";
      var_55_Notification_32764_Description = "Falha ao entrar na sala. A sala estava trancada";

      // Photon Error - 32765
      var_56_Notification_32765_Title = "SALA CHEIA";
      var_57_Notification_32765_Description = "Falha ao entrar na sala. A sala estava cheia";

      // Photon Regions
      var_60_PhotonRegion_USA_WEST = "OESTE DOS EUA";
      // Region texts may differ in word order from the field names, as here with direction first;
      // only the field name ties each text to its region.
      var_61_PhotonRegion_USA_EAST = "LESTE DOS EUA";
      var_62_PhotonRegion_SOUTH_KOREA = "COREIA DO SUL";
      var_63_PhotonRegion_SOUTH_AMERICA = "AMÉRICA DO SUL";
      var_64_PhotonRegion_RUSSIA_EAST = "RÚSSIA, LESTE";
      var_65_PhotonRegion_RUSSIA = "RÚSSIA";
      var_66_PhotonRegion_JAPAN = "JAPÃO";
      var_67_PhotonRegion_INDIA = "ÍNDIA";
      var_68_PhotonRegion_EUROPE = "EUROPA";
      var_69_PhotonRegion_CANADA_EAST = "CANADÁ";
      var_70_PhotonRegion_AUSTRALIA = "AUSTRÁLIA";
      var_71_PhotonRegion_ASIA = "ÁSIA";

      // Essential Texts
      var_78_SpellBookTitle = "LIVRO DE FEITIÇOS";

      // Purchases Texts
      var_79_MeleeAttacksTitle = "ATAQUES CORPO A CORPO";
      var_80_BasicAttacksTitle = "ATAQUES BÁSICOS";
      var_81_SuperAttacksTitle = "SUPER ATAQUES";
      var_82_BasicShieldsTitle = "ESCUDOS BÁSICOS";
      var_83_HealingPowersTitle = "PODERES DE CURA";
      var_84_AdvancedShieldsTitle = "ESCUDOS AVANÇADOS";

      var_86_RobotText = "Robô";

    } // SET LANGUAGE TO BRAZILIAN PORTUGUESE



    //________________________________SET LANGUAGE
    public void SetLanguageToSpanish()
    {

      // Start Page - Buttons
      var_01_PlayOnlineButton = "JUGAR ONLINE";
      // Spanish set, covering the same fields, groups and order as the other language methods.
      var_02_LanguageButton = "IDIOMA";
      var_03_SettingsButton = "CONFIGURACIONES";
      var_58_CreditsButton = "CRÉDITOS";
      var_04_ExitGameButton = "SALIR DEL JUEGO";

      // Before Connecting
      var_05_PlayButton = "JUGAR";
      var_06_EnterNamePlaceHolder = "Introduzca su nombre ...";
      var_07_SelectRegionCustomText = "SELECCIONAR REGIÓN";

      // Settings Page
      var_08_FullscreenText = "TELA LLENA";
      var_09_ResolutionText = "RESOLUCIÓN";
      var_10_GraphicsText = "GRÁFICOS";
      var_11_QualityFastestText = "Rápido";
      var_12_QualityFastText = "Básico";
      var_13_QualitySimpleText = "Bajo";
      var_14_QualityGoodText = "Medio";
      var_15_QualityBeautifulText = "Alto";
      var_16_QualityFantasticText = "Ultra";

      // Volume Page
      var_72_CameraSpeedTitleText = "VELOCIDAD DE LA CÁMARA";
      var_73_InterfaceVolumeText = "VOLUMEN DE INTERFAZ";
      var_74_MusicVolumeText = "VOLUMEN DE MÚSICA";
      var_75_EffectsVolumeText = "VOLUMEN DE EFECTOS";

      // Credits Page
      var_59_CreditsTitleText = "CRÉDITOS";

      // Return Text
      var_17_ProgressLabelText = "Cargando...";

      // Rooms Page
      var_18_JoinRoomText = "ACCESAR SALA ...";
      var_19_CreateRoomText = "CREAR SALA:";
      var_20_SoloBattleText = "Batalla Solo";
      var_76_PlayersAvailableText = "JUGADORES DISPONIBLES:";
      var_77_PlayersInRoomText = "JUGADORES EN SALAS:";
      var_21_CreateRoomButton = "Crear Sala";
      var_22_SelectSceneDropDown = "SELECCIONAR ESCENARIO";
      var_23_RoomNameInput = "Introduzca el nombre de la sala ...";
      var_24_NumPlayersRoom = "Número máximo de jugadores";

      // Team Page
      var_25_RoomListingName = "Nombre:";
      var_26_PlayerListingName = "Jugador:";
      var_27_StartMatchButtonText = "Iniciar juego";
      var_28_LockRoomButtonText = "Bloquear Sala";
      var_29_LeaveRoomButtonText = "Salir de la Sala";

      // Line Up Page
      var_30_PlayersJoinedText = "JUGADORES EN LA SALA:";
      var_85_AddRobotButtonText = "Añadir robot";
      // The selection title lands in the same field whatever its wording, so any screen reading
      // this field shows it in place of the English "SELECT CHARACTER".
      var_31_SelectCharacterText = "ESCUELA PERSONAL";
      var_32_StartButtonText = "Comenzar!";

      // Result Page
      var_33_BattleResultsInfoText = "INFORMACIÓN DE LA PARTIDA";
      var_34_BattleResultsMessage01Text = "Perdió ...";
      var_35_BattleResultsMessage02Text = "Usted ganó!";
      var_36_BattleResultsMessage03Text = "Su equipo ha ganado!";
      var_37_BattleResultsPlayerName = "Nombre:";
      var_38_BattleResultsPlayerKills = "Mató:";
      var_39_BattleResultsExitButton = "Salir";

      // Online Lobby Page
      var_40_StartMatchButtonText = "Iniciar juego";
      // The lobby lock and leave labels here differ from their team-page twins only by letter
      // case. They stay separate fields, so each one must be edited on its own.
      var_41_LockRoomButtonText = "Bloquear sala";
      var_42_LeaveRoomButtonText = "Salir de la sala";

      // Over Pages
      var_43_PlayersTeamAText = "JUGADORES EQUIPO A";
      var_44_PlayersTeamBText = "JUGADORES EQUIPO B";
      var_45_PlayerKilledOtherText = "mató";
      var_46_PlayerKilledOther02Text = "Jugador:";

      // Power Texts
      var_46_power1 = "Poder 1";
      var_47_power2 = "Poder 2";
      var_48_power3 = "Poder 3";
      var_49_power4 = "Poder 4";

      // In Game
      var_50_ResumeButtonText = "RESUMIR";
      var_51_LeaveMatchButtonText = "DEJAR PARTIDA";

      // Photon Error - 32766
      var_52_Notification_32766_Title = "NOMBRE DE SALA INVÁLIDO";
      var_53_Notification_32766_Description = "Una sala con ese nombre ya se ha creado";

      // Photon Error - 32764
      var_54_Notification_32764_Title = "SALA TRANCADA";
      var_55_Notification_32764_Description = "Error al entrar en la sala. La sala estaba cerrada";

      // Photon Error - 32765
      var_56_Notification_32765_Title = "SALA LLENA";
      var_57_Notification_32765_Description = "Error al entrar en la sala. La sala estaba llena";

      // Photon Regions
      var_60_PhotonRegion_USA_WEST = "OESTE DE EE.UU.";
      var_61_PhotonRegion_USA_EAST = "LESTE DE EE.UU.";
      var_62_PhotonRegion_SOUTH_KOREA = "COREA DEL SUR";
      var_63_PhotonRegion_SOUTH_AMERICA = "AMÉRICA DEL SUR";
      var_64_PhotonRegion_RUSSIA_EAST = "RUSIA, EN ESTE";
      var_65_PhotonRegion_RUSSIA = "RUSIA";
      var_66_PhotonRegion_JAPAN = "JAPÓN";
      var_67_PhotonRegion_INDIA = "INDIA";
      var_68_PhotonRegion_EUROPE = "EUROPA";
      var_69_PhotonRegion_CANADA_EAST = "CANADA";
      var_70_PhotonRegion_AUSTRALIA = "AUSTRALIA";
      var_71_PhotonRegion_ASIA = "ASIA";

      // Essential Texts
      var_78_SpellBookTitle = "LIBRO DE HECHIZOS";

      // Purchases Texts
      var_79_MeleeAttacksTitle = "ATAQUES CUERPO A CUERPO";
      var_80_BasicAttacksTitle = "ATAQUES BÁSICOS";
      var_81_SuperAttacksTitle = "SUPER ATAQUES";
      var_82_BasicShieldsTitle = "ESCUDOS BÁSICO";
      var_83_HealingPowersTitle = "PODERES CURATIVOS";
      var_84_AdvancedShieldsTitle = "ESCUDOS AVANZADOS";

      var_86_RobotText = "Robot";

    } // SET LANGUAGE TO SPANISH



    //________________________________SET LANGUAGE
    public void SetLanguageToPortuguese()
    {

      // Start Page - Buttons
      var_01_PlayOnlineButton = "JOGAR ONLINE";
      // Portuguese set. Every string matches SetLanguageToPortugueseBrazil exactly, so calling
      // either method leaves all fields with the same values.
      var_02_LanguageButton = "IDIOMA";
      var_03_SettingsButton = "CONFIGURAÇÕES";
      var_58_CreditsButton = "CRÉDITOS";
      var_04_ExitGameButton = "SAIR DO JOGO";

      // Before Connecting
      var_05_PlayButton = "JOGAR";
      var_06_EnterNamePlaceHolder = "Insira seu Nome...";
      var_07_SelectRegionCustomText = "SELECIONAR REGIÃO";

      // Settings Page
      var_08_FullscreenText = "TELA CHEIA";
      var_09_ResolutionText = "RESOLUÇÃO";
      var_10_GraphicsText = "GRÁFICOS";
      var_11_QualityFastestText = "Rápido";
      var_12_QualityFastText = "Básico";
      var_13_QualitySimpleText = "Baixo";
      var_14_QualityGoodText = "Médio";
      var_15_QualityBeautifulText = "Alto";
      var_16_QualityFantasticText = "Ultra";

      // Volume Page
      var_72_CameraSpeedTitleText = "VELOCIDADE DA CÂMERA";
      var_73_InterfaceVolumeText = "VOLUME DA INTERFACE";
      var_74_MusicVolumeText = "VOLUME DA MÚSICA";
      var_75_EffectsVolumeText = "VOLUME DOS EFEITOS";

      // Credits Page
      var_59_CreditsTitleText = "CRÉDITOS";

      // Return Text
      var_17_ProgressLabelText = "Carregando...";

      // Rooms Page
      var_18_JoinRoomText = "ACESSAR SALA...";
      var_19_CreateRoomText = "CRIAR SALA:";
      var_20_SoloBattleText = "Batalha Solo";
      var_76_PlayersAvailableText = "JOGADORES DISPONÍVEIS:";
      var_77_PlayersInRoomText = "JOGADORES EM SALAS:";
      var_21_CreateRoomButton = "Criar Sala";
      var_22_SelectSceneDropDown = "SELECIONAR CENÁRIO";
      var_23_RoomNameInput = "Insira o Nome da Sala...";
      var_24_NumPlayersRoom = "Número máx. de Jogadores";

      // Team Page
      var_25_RoomListingName = "Nome:";
      var_26_PlayerListingName = "Jogador:";
      var_27_StartMatchButtonText = "Iniciar Jogo";
      var_28_LockRoomButtonText = "Trancar Sala";
      var_29_LeaveRoomButtonText = "Sair da Sala";

      // Line Up Page
      var_30_PlayersJoinedText = "JOGADORES NA SALA:";
      var_85_AddRobotButtonText = "Adicionar Robô";
      var_31_SelectCharacterText = "ESCOLHER PERSONAGEM";
      var_32_StartButtonText = "Começar!";

      // Result Page
      var_33_BattleResultsInfoText = "INFORMAÇÕES DA PARTIDA";
      var_34_BattleResultsMessage01Text = "Você perdeu...";
      var_35_BattleResultsMessage02Text = "Você venceu!";
      var_36_BattleResultsMessage03Text = "Seu time venceu!";
      var_37_BattleResultsPlayerName = "Nome:";
      var_38_BattleResultsPlayerKills = "Matou:";
      var_39_BattleResultsExitButton = "Sair";

      // Online Lobby Page
      var_40_StartMatchButtonText = "Iniciar Jogo";
      var_41_LockRoomButtonText = "Trancar Sala";
      var_42_LeaveRoomButtonText = "Sair da Sala";

      // Over Pages
      var_43_PlayersTeamAText = "JOGADORES EQUIPE A";
      var_44_PlayersTeamBText = "JOGADORES EQUIPE B";
      var_45_PlayerKilledOtherText = "matou";
      var_46_PlayerKilledOther02Text = "Jogador:";

      // Power Texts
      var_46_power1 = "Poder 1";
      var_47_power2 = "Poder 2";
      var_48_power3 = "Poder 3";
      var_49_power4 = "Poder 4";

      // In Game
      var_50_ResumeButtonText = "RESUMIR";
      var_51_LeaveMatchButtonText = "DEIXAR PARTIDA";

      // Photon Error - 32766
      var_52_Notification_32766_Title = "NOME DE SALA INVÁLIDO";
      var_53_Notification_32766_Description = "Uma sala com esse nome já foi criada";

      // Photon Error - 32764
      var_54_Notification_32764_Title = "SALA TRANCADA";
      var_55_Notification_32764_Description = "Falha ao entrar na sala. A sala estava trancada";

      // Photon Error - 32765
      var_56_Notification_32765_Title = "SALA CHEIA";
      var_57_Notification_32765_Description = "Falha ao entrar na sala. A sala estava cheia";

      // Photon Regions
      var_60_PhotonRegion_USA_WEST = "OESTE DOS EUA";
      var_61_PhotonRegion_USA_EAST = "LESTE DOS EUA";
      var_62_PhotonRegion_SOUTH_KOREA = "COREIA DO SUL";
      var_63_PhotonRegion_SOUTH_AMERICA = "AMÉRICA DO SUL";
      var_64_PhotonRegion_RUSSIA_EAST = "RÚSSIA, LESTE";
      var_65_PhotonRegion_RUSSIA = "RÚSSIA";
      var_66_PhotonRegion_JAPAN = "JAPÃO";
      var_67_PhotonRegion_INDIA = "ÍNDIA";
      var_68_PhotonRegion_EUROPE = "EUROPA";
      var_69_PhotonRegion_CANADA_EAST = "CANADÁ";
      var_70_PhotonRegion_AUSTRALIA = "AUSTRÁLIA";
      var_71_PhotonRegion_ASIA = "ÁSIA";

      // Essential Texts
      var_78_SpellBookTitle = "LIVRO DE FEITIÇOS";

      // Purchases Texts
      var_79_MeleeAttacksTitle = "ATAQUES CORPO A CORPO";
      var_80_BasicAttacksTitle = "ATAQUES BÁSICOS";
      var_81_SuperAttacksTitle = "SUPER ATAQUES";
      var_82_BasicShieldsTitle = "ESCUDOS BÁSICOS";
      var_83_HealingPowersTitle = "PODERES DE CURA";
      var_84_AdvancedShieldsTitle = "ESCUDOS AVANÇADOS";

      var_86_RobotText = "Robô";

    } // SET LANGUAGE TO PORTUGUESE



    //________________________________SET LANGUAGE
    public void SetLanguageToFrench()
    {

      // Start Page - Buttons
      var_01_PlayOnlineButton = "JOUER EN LIGNE";
      // French set, covering the same fields, groups and order as the other language methods. Some
      // values are left in English words, and they are assigned just like the translated ones.
      var_02_LanguageButton = "LANGUE";
      var_03_SettingsButton = "PARAMÈTRES";
      var_58_CreditsButton = "CREDITS";
      var_04_ExitGameButton = "EXIT THE GAME";

      // Before Connecting
      var_05_PlayButton = "JOUER";
      var_06_EnterNamePlaceHolder = "Entrez votre nom ...";
      var_07_SelectRegionCustomText = "SELECT REGION";

      // Settings Page
      var_08_FullscreenText = "ÉCRAN COMPLET";
      var_09_ResolutionText = "RÉSOLUTION";
      var_10_GraphicsText = "GRAPHICS";
      var_11_QualityFastestText = "Rapide";
      var_12_QualityFastText = "Basic";
      var_13_QualitySimpleText = "Low";
      var_14_QualityGoodText = "Medium";
      var_15_QualityBeautifulText = "Élevé";
      var_16_QualityFantasticText = "Ultra";

      // Volume Page
      var_72_CameraSpeedTitleText = "VITESSE DE LA CAMÉRA";
      var_73_InterfaceVolumeText = "VOLUME D'INTERFACE";
      var_74_MusicVolumeText = "VOLUME DE MUSIQUE";
      var_75_EffectsVolumeText = "VOLUME D'EFFETS";

      // Credits Page
      var_59_CreditsTitleText = "CREDITS";

      // Return Text
      var_17_ProgressLabelText = "Chargement...";

      // Rooms Page
      var_18_JoinRoomText = "SALLE D'ACCES ...";
      var_19_CreateRoomText = "CREER ROOM:";
      var_20_SoloBattleText = "Battle Solo";
      var_76_PlayersAvailableText = "JOUEURS DISPONIBLES:";
      var_77_PlayersInRoomText = "JOUEURS DANS LES CHAMBRES:";
      var_21_CreateRoomButton = "Créer une salle";
      var_22_SelectSceneDropDown = "SELECT SCENARIO";
      var_23_RoomNameInput = "Entrez le nom de la salle ...";
      var_24_NumPlayersRoom = "Nombre maximum de joueurs";

      // Team Page
      var_25_RoomListingName = "Nombre:";
      var_26_PlayerListingName = "Joueur:";
      var_27_StartMatchButtonText = "Commencer jeu";
      var_28_LockRoomButtonText = "Salle de verrouillage";
      var_29_LeaveRoomButtonText = "Quitter la pièce";

      // Line Up Page
      var_30_PlayersJoinedText = "JOUEURS DANS LA CHAMBRE:";
      var_85_AddRobotButtonText = "Ajouter un robot";
      var_31_SelectCharacterText = "CHOISISSEZ LE CARACTERE";
      var_32_StartButtonText = "Commencez!";

      // Result Page
      var_33_BattleResultsInfoText = "INFORMATIONS DE DÉPART";
      var_34_BattleResultsMessage01Text = "Vous avez perdu ...";
      var_35_BattleResultsMessage02Text = "Vous avez gagné!";
      var_36_BattleResultsMessage03Text = "Votre équipe a gagné!";
      var_37_BattleResultsPlayerName = "Nom:";
      var_38_BattleResultsPlayerKills = "Tué:";
      var_39_BattleResultsExitButton = "Quitter";

      // Online Lobby Page
      var_40_StartMatchButtonText = "Commencer jeu";
      var_41_LockRoomButtonText = "Salle de verrouillage";
      var_42_LeaveRoomButtonText = "Quitter la pièce";

      // Over Pages
      var_43_PlayersTeamAText = "ÉQUIPE JOUEURS A";
      var_44_PlayersTeamBText = "JOUEURS DE L'ÉQUIPE B";
      var_45_PlayerKilledOtherText = "tué";
      var_46_PlayerKilledOther02Text = "Player:";

      // Power Texts
      var_46_power1 = "Puissance 1";
      var_47_power2 = "Puissance 2";
      var_48_power3 = "Puissance 3";
      var_49_power4 = "Puissance 4";

      // In Game
      var_50_ResumeButtonText = "RÉSUMÉ";
      // In-game menu texts, assigned for this language like the others; the resume and leave-match
      // fields are read the same way whichever language is set.
      var_51_LeaveMatchButtonText = "SUPPRIMER";

      // Photon Error - 32766
      var_52_Notification_32766_Title = "NOM DE CHAMBRE INVALIDE";
      var_53_Notification_32766_Description = "Une salle avec ce nom a déjà été créée";

      // Photon Error - 32764
      var_54_Notification_32764_Title = "SALON";
      var_55_Notification_32764_Description = "Impossible d'entrer dans la pièce. La pièce était fermée";

      // Photon Error - 32765
      var_56_Notification_32765_Title = "PLEINE PIECE";
      var_57_Notification_32765_Description = "Impossible d'entrer dans la pièce. La salle était pleine";

      // Photon Regions
      var_60_PhotonRegion_USA_WEST = "OUEST DES USA";
      var_61_PhotonRegion_USA_EAST = "EST DES USA";
      var_62_PhotonRegion_SOUTH_KOREA = "CORÉE DU SUD";
      var_63_PhotonRegion_SOUTH_AMERICA = "AMERIQUE DU SUD";
      var_64_PhotonRegion_RUSSIA_EAST = "RUSSIE, EST";
      var_65_PhotonRegion_RUSSIA = "RUSSIE";
      var_66_PhotonRegion_JAPAN = "JAPON";
      var_67_PhotonRegion_INDIA = "INDE";
      var_68_PhotonRegion_EUROPE = "EUROPE";
      var_69_PhotonRegion_CANADA_EAST = "CANADA";
      var_70_PhotonRegion_AUSTRALIA = "AUSTRALIE";
      var_71_PhotonRegion_ASIA = "ASIA";

      // Essential Texts
      var_78_SpellBookTitle = "LIVRE DE SORTILÈGES";

      // Purchases Texts
      var_79_MeleeAttacksTitle = "MELEE ATTAQUES";
      var_80_BasicAttacksTitle = "ATTAQUES DE BASE";
      var_81_SuperAttacksTitle = "SUPER ATTAQUES";
      var_82_BasicShieldsTitle = "BOUCLIERS DE BASE";
      var_83_HealingPowersTitle = "POUVOIRS DE GUÉRISON";
      var_84_AdvancedShieldsTitle = "BOUCLIERS AVANCÉS";

      var_86_RobotText = "Robot";

    } // SET LANGUAGE TO FRENCH



    //________________________________SET LANGUAGE
    public void SetLanguageToChinese()
    {

      // Start Page - Buttons
      var_01_PlayOnlineButton = "在线播放";
      // Chinese set, covering the same fields and order as the other methods. Labels here end with
      // the full-width colon "：" rather than ASCII ":". Any font used to draw these fields must
      // include CJK glyphs, or the characters will not render.
      var_02_LanguageButton = "语言";
      var_03_SettingsButton = "设置";
      var_58_CreditsButton = "学分";
      var_04_ExitGameButton = "退出游戏";

      // Before Connecting
      var_05_PlayButton = "玩";
      var_06_EnterNamePlaceHolder = "输入你的名字......";
      var_07_SelectRegionCustomText = "选择地区";

      // Settings Page
      var_08_FullscreenText = "全屏";
      var_09_ResolutionText = "解析度";
      var_10_GraphicsText = "图像";
      var_11_QualityFastestText = "快";
      var_12_QualityFastText = "基本";
      var_13_QualitySimpleText = "低";
      var_14_QualityGoodText = "中等";
      var_15_QualityBeautifulText = "高";
      var_16_QualityFantasticText = "超";

      // Volume Page
      var_72_CameraSpeedTitleText = "相机速度";
      var_73_InterfaceVolumeText = "界面音量";
      var_74_MusicVolumeText = "音乐音量";
      var_75_EffectsVolumeText = "效果音量";

      // Credits Page
      var_59_CreditsTitleText = "学分";

      // Return Text
      var_17_ProgressLabelText = "载入中......";

      // Rooms Page
      var_18_JoinRoomText = "进入房间......";
      // The create-room title keeps its full-width colon as part of the text, like every other
      // label in this method.
      var_19_CreateRoomText = "创建房间：";
      var_20_SoloBattleText = "单人战斗";
      var_76_PlayersAvailableText = "可供选择的球员：";
      var_77_PlayersInRoomText = "房间内的球员：";
      var_21_CreateRoomButton = "创造空间";
      var_22_SelectSceneDropDown = "选择方案";
      var_23_RoomNameInput = "输入房间名称......";
      var_24_NumPlayersRoom = "最大玩家人数";

      // Team Page
      var_25_RoomListingName = "你的名字：";
      var_26_PlayerListingName = "玩家：";
      var_27_StartMatchButtonText = "开始游戏";
      var_28_LockRoomButtonText = "锁室";
      var_29_LeaveRoomButtonText = "离开房间";

      // Line Up Page
      var_30_PlayersJoinedText = "房间里的球员：";
      var_85_AddRobotButtonText = "添加机器人";
      var_31_SelectCharacterText = "选择角色";
      var_32_StartButtonText = "开始吧！";

      // Result Page
      var_33_BattleResultsInfoText = "离开信息";
      var_34_BattleResultsMessage01Text = "你输了......";
      var_35_BattleResultsMessage02Text = "你赢了！";
      var_36_BattleResultsMessage03Text = "你的团队赢了！";
      var_37_BattleResultsPlayerName = "你的名字：";
      var_38_BattleResultsPlayerKills = "死亡人数：";
      var_39_BattleResultsExitButton = "离开";

      // Online Lobby Page
      var_40_StartMatchButtonText = "开始游戏";
      var_41_LockRoomButtonText = "锁室";
      var_42_LeaveRoomButtonText = "离开房间";

      // Over Pages
      var_43_PlayersTeamAText = "球员队伍A.";
      var_44_PlayersTeamBText = "队员B球员";
      var_45_PlayerKilledOtherText = "杀害";
      var_46_PlayerKilledOther02Text = "玩家：";

      // Power Texts
      var_46_power1 = "权力1";
      var_47_power2 = "权力2";
      var_48_power3 = "权力3";
      var_49_power4 = "权力4";

      // In Game
      var_50_ResumeButtonText = "总结";
      var_51_LeaveMatchButtonText = "离开离开";

      // Photon Error - 32766
      var_52_Notification_32766_Title = "“无效房间名称”";
      // The title and description for this notification include the curly quotation marks as part
      // of the strings, so they are displayed with the text.
      var_53_Notification_32766_Description = "“已创建具有此名称的会议室”";

      // Photon Error - 32764
      var_54_Notification_32764_Title = "房间锁定";
      var_55_Notification_32764_Description = "无法进入房间。房间已被锁定";

      // Photon Error - 32765
      var_56_Notification_32765_Title = "全屋";
      var_57_Notification_32765_Description = "无法进入房间。房间已满了";

      // Photon Regions
      var_60_PhotonRegion_USA_WEST = "美国西部";
      var_61_PhotonRegion_USA_EAST = "美国东部";
      var_62_PhotonRegion_SOUTH_KOREA = "韩国";
      var_63_PhotonRegion_SOUTH_AMERICA = "南美洲";
      var_64_PhotonRegion_RUSSIA_EAST = "俄罗斯，东方";
      var_65_PhotonRegion_RUSSIA = "俄罗斯";
      var_66_PhotonRegion_JAPAN = "日本";
      var_67_PhotonRegion_INDIA = "印度";
      var_68_PhotonRegion_EUROPE = "欧洲";
      var_69_PhotonRegion_CANADA_EAST = "加拿大";
      var_70_PhotonRegion_AUSTRALIA = "澳大利亚";
      var_71_PhotonRegion_ASIA = "亚洲";

      // Essential Texts
      var_78_SpellBookTitle = "拼写书";

      // Purchases Texts
      var_79_MeleeAttacksTitle = "MELEE攻击";
      var_80_BasicAttacksTitle = "基本的攻击";
      var_81_SuperAttacksTitle = "超级攻击";
      var_82_BasicShieldsTitle = "基本的盾牌";
      var_83_HealingPowersTitle = "治愈力量";
      var_84_AdvancedShieldsTitle = "先进的盾牌";

      var_86_RobotText = "机器人";

    } // SET LANGUAGE TO CHINESE



    //________________________________SET LANGUAGE
    public void SetLanguageToItalian()
    {

      // Start Page - Buttons
      var_01_PlayOnlineButton = "GIOCA ONLINE";
      // Italian set, covering the same fields, groups and order as the other language methods.
      // Several values are lower case or partly English, and they are stored exactly as written.
      var_02_LanguageButton = "LINGUA";
      var_03_SettingsButton = "IMPOSTAZIONI";
      var_58_CreditsButton = "CREDITS";
      var_04_ExitGameButton = "ESCI IL GIOCO";

      // Before Connecting
      var_05_PlayButton = "Per giocare";
      var_06_EnterNamePlaceHolder = "Inserisci il tuo nome ...";
      var_07_SelectRegionCustomText = "SELEZIONA REGIONE";

      // Settings Page
      var_08_FullscreenText = "SCHERMO INTERO";
      var_09_ResolutionText = "RISOLUZIONE";
      var_10_GraphicsText = "GRAFICA";
      var_11_QualityFastestText = "veloce";
      var_12_QualityFastText = "di base";
      var_13_QualitySimpleText = "basso";
      var_14_QualityGoodText = "media";
      var_15_QualityBeautifulText = "alto";
      var_16_QualityFantasticText = "ultra";

      // Volume Page
      var_72_CameraSpeedTitleText = "CAMERA SPEED";
      var_73_InterfaceVolumeText = "VOLUME DI INTERFACCIA";
      var_74_MusicVolumeText = "VOLUME MUSICALE";
      var_75_EffectsVolumeText = "VOLUME EFFETTI";

      // Credits Page
      var_59_CreditsTitleText = "CREDITS";

      // Return Text
      var_17_ProgressLabelText = "Caricamento in corso ...";

      // Rooms Page
      var_18_JoinRoomText = "SALA DI ACCESSO ...";
      var_19_CreateRoomText = "CREA STANZA:";
      var_20_SoloBattleText = "Solo battaglia";
      var_76_PlayersAvailableText = "GIOCATORI DISPONIBILI:";
      var_77_PlayersInRoomText = "GIOCATORI NELLE CAMERE:";
      var_21_CreateRoomButton = "Crea stanza";
      var_22_SelectSceneDropDown = "SELEZIONA SCENARIO";
      var_23_RoomNameInput = "Inserisci il nome della stanza ...";
      var_24_NumPlayersRoom = "Max. di giocatori";

      // Team Page
      var_25_RoomListingName = "Il tuo nome:";
      // This listing label is lower case while the name label beside it is capitalised; both are
      // shown exactly as stored.
      var_26_PlayerListingName = "giocatore:";
      var_27_StartMatchButtonText = "Inizia partita";
      var_28_LockRoomButtonText = "Lock Room";
      var_29_LeaveRoomButtonText = "Lascia la stanza";

      // Line Up Page
      var_30_PlayersJoinedText = "GIOCATORI IN CAMERA:";
      var_85_AddRobotButtonText = "Aggiungi robot";
      var_31_SelectCharacterText = "SCEGLI IL PERSONAGGIO";
      var_32_StartButtonText = "Inizia!";

      // Result Page
      var_33_BattleResultsInfoText = "INFORMAZIONI DI PARTENZA";
      var_34_BattleResultsMessage01Text = "Hai perso ...";
      var_35_BattleResultsMessage02Text = "Hai vinto!";
      var_36_BattleResultsMessage03Text = "La tua squadra ha vinto!";
      var_37_BattleResultsPlayerName = "Nome:";
      var_38_BattleResultsPlayerKills = "uccisi:";
      var_39_BattleResultsExitButton = "lasciare";

      // Online Lobby Page
      var_40_StartMatchButtonText = "Inizia partita";
      var_41_LockRoomButtonText = "Lock Room";
      var_42_LeaveRoomButtonText = "Lascia la stanza";

      // Over Pages
      var_43_PlayersTeamAText = "TEAM DEI GIOCATORI A";
      var_44_PlayersTeamBText = "GIOCATORI DEL TEAM B";
      var_45_PlayerKilledOtherText = "ucciso";
      var_46_PlayerKilledOther02Text = "giocatore:";

      // Power Texts
      var_46_power1 = "Potenza 1";
      var_47_power2 = "Potenza 2";
      var_48_power3 = "Potenza 3";
      var_49_power4 = "Potenza 4";

      // In Game
      var_50_ResumeButtonText = "riassumendo";
      var_51_LeaveMatchButtonText = "LASCIARE PARTENZA";

      // Photon Error - 32766
      var_52_Notification_32766_Title = "NOME LOCALE NON VALIDO";
      var_53_Notification_32766_Description = "Una stanza con questo nome è già stata creata";

      // Photon Error - 32764
      var_54_Notification_32764_Title = "SOGGIORNO";
      var_55_Notification_32764_Description = "Impossibile accedere alla stanza. La stanza era chiusa a chiave";

      // Photon Error - 32765
      var_56_Notification_32765_Title = "Camera piena";
      var_57_Notification_32765_Description = "Impossibile accedere alla stanza. La stanza era piena";

      // Photon Regions
      var_60_PhotonRegion_USA_WEST = "L'OCCIDENTE DEGLI STATI UNITI";
      var_61_PhotonRegion_USA_EAST = "LESTE DEGLI STATI UNITI";
      var_62_PhotonRegion_SOUTH_KOREA = "COREA DEL SUD";
      var_63_PhotonRegion_SOUTH_AMERICA = "AMERICA DEL SUD";
      var_64_PhotonRegion_RUSSIA_EAST = "RUSSIA, LESTE";
      var_65_PhotonRegion_RUSSIA = "RUSSIA";
      var_66_PhotonRegion_JAPAN = "GIAPPONE";
      var_67_PhotonRegion_INDIA = "INDIA";
      var_68_PhotonRegion_EUROPE = "EUROPA";
      var_69_PhotonRegion_CANADA_EAST = "CANADA";
      var_70_PhotonRegion_AUSTRALIA = "AUSTRALIA";
      var_71_PhotonRegion_ASIA = "ASIA";

      // Essential Texts
      var_78_SpellBookTitle = "LIBRO DEGLI INCANTESIMI";

      // Purchases Texts
      var_79_MeleeAttacksTitle = "ATTACCHI MELISSI";
      var_80_BasicAttacksTitle = "ATTACCHI DI BASE";
      var_81_SuperAttacksTitle = "SUPER ATTACCHI";
      var_82_BasicShieldsTitle = "SCUDI DI BASE";
      var_83_HealingPowersTitle = "POTERI DI GUARIGIONE";
      var_84_AdvancedShieldsTitle = "SCUDO AVANZATO";

      var_86_RobotText = "Robot";

    } // SET LANGUAGE TO EUOPEAN ITALIAN



    //________________________________SET LANGUAGE
    public void SetLanguageToGreek()
    {

      // Start Page - Buttons
      var_01_PlayOnlineButton = "ΠΑΙΞΤΕ ONLINE";
      // Greek set, covering the same fields, groups and order as the other language methods. Any
      // font used to draw these fields needs Greek glyphs.
      var_02_LanguageButton = "ΓΛΩΣΣΑ";
      var_03_SettingsButton = "ΡΥΘΜΙΣΕΙΣ";
      var_58_CreditsButton = "ΠΙΣΤΩΣΕΙΣ";
      var_04_ExitGameButton = "ΠΑΙΧΝΊΔΙ ΕΞΌΔΟΥ";

      // Before Connecting
      var_05_PlayButton = "ΠΑΙΖΩ";
      var_06_EnterNamePlaceHolder = "Εισάγετε το όνομά σας...";
      var_07_SelectRegionCustomText = "ΕΠΙΛΟΓΗ ΤΗΣ ΠΕΡΙΟΧΗΣ ΣΑΣ";

      // Settings Page
      var_08_FullscreenText = "ΠΛΗΡΗΣ ΟΘΟΝΗ";
      var_09_ResolutionText = "ΕΠΙΛΟΓΗ ΨΗΦΙΣΜΑΤΟΣ";
      var_10_GraphicsText = "ΕΠΙΛΟΓΗ ΓΡΑΦΙΚΩΝ";
      var_11_QualityFastestText = "Γρηγορότερα";
      var_12_QualityFastText = "Γρήγορα";
      var_13_QualitySimpleText = "Απλός";
      var_14_QualityGoodText = "Καλός";
      // The quality labels keep the Fastest-to-Fantastic field order, with each Greek word stored
      // under the field for its level.
      var_15_QualityBeautifulText = "Πανεμορφη";
      var_16_QualityFantasticText = "Φανταστικός";

      // Volume Page
      var_72_CameraSpeedTitleText = "ΤΑΧΕΙΑ ΤΑΧΥΤΗΤΑΣ";
      var_73_InterfaceVolumeText = "ΟΓΚΟΣ ΣΥΝΔΕΣΗΣ";
      var_74_MusicVolumeText = "ΜΟΥΣΙΚΗ ΤΟΜΟΣ";
      var_75_EffectsVolumeText = "ΟΓΚΟΣ ΕΦΦΕ";

      // Credits Page
      var_59_CreditsTitleText = "ΠΙΣΤΩΣΕΙΣ";

      // Return Text
      var_17_ProgressLabelText = "Φόρτωση...";

      // Rooms Page
      var_18_JoinRoomText = "ΣΥΝΕΧΕΤΕ ΣΕ ΔΩΜΑΤΙΟ:";
      var_19_CreateRoomText = "ΚΑΝΕΤΕ ΔΩΜΑΤΙΟ:";
      var_20_SoloBattleText = "Σόλο μάχη";
      var_76_PlayersAvailableText = "ΔΙΑΘΕΣΙΜΟΙ ΠΑΙΚΤΕΣ:";
      var_77_PlayersInRoomText = "ΠΑΙΚΤΕΣ ΣΤΑ ΔΩΜΑΤΙΑ:";
      var_21_CreateRoomButton = "Δημιουργία δωματίου";
      var_22_SelectSceneDropDown = "ΕΠΙΛΕΞΤΕ ΣΕΝΑΡΙΟ";
      var_23_RoomNameInput = "Εισαγάγετε το Όνομα αίθουσας ...";
      var_24_NumPlayersRoom = "Μέγιστος αριθμός παικτών";

      // Team Page
      var_25_RoomListingName = "Ονομα:";
      var_26_PlayerListingName = "Παίχτης:";
      var_27_StartMatchButtonText = "Ξεκίνα το παιχνίδι";
      var_28_LockRoomButtonText = "Κλειδαριές";
      var_29_LeaveRoomButtonText = "Αφήστε το δωμάτιο";

      // Line Up Page
      var_30_PlayersJoinedText = "ΠΑΙΚΤΕΣ ΣΥΝΔΕΔΕΜΕΝΕΣ:";
      var_85_AddRobotButtonText = "Προσθήκη ρομπότ";
      var_31_SelectCharacterText = "ΕΠΙΛΟΓΗ ΧΑΡΑΚΤΗΡΑ";
      var_32_StartButtonText = "Αρχή!";

      // Result Page
      var_33_BattleResultsInfoText = "ΠΛΗΡΟΦΟΡΙΕΣ ΜΠΑΤΑΛΙΑΣ";
      var_34_BattleResultsMessage01Text = "Εσύ χάνεις...";
      var_35_BattleResultsMessage02Text = "Κερδίζεις!";
      var_36_BattleResultsMessage03Text = "Η ομάδα σας κερδίσει!";
      var_37_BattleResultsPlayerName = "Ονομα:";
      var_38_BattleResultsPlayerKills = "Σκοτώθηκαν:";
      var_39_BattleResultsExitButton = "Εξοδος";

      // Online Lobby Page
      var_40_StartMatchButtonText = "Ξεκίνα το παιχνίδι";
      var_41_LockRoomButtonText = "Κλειδαριές";
      var_42_LeaveRoomButtonText = "Αφήστε το δωμάτιο";

      // Over Pages
      var_43_PlayersTeamAText = "ΟΜΑΔΑ ΠΑΙΚΤΩΝ A";
      var_44_PlayersTeamBText = "ΟΜΑΔΑ ΠΑΙΚΤΩΝ B";
      var_45_PlayerKilledOtherText = "σκοτώθηκαν";
      var_46_PlayerKilledOther02Text = "Παίχτης:";

      // Power Texts
      var_46_power1 = "Ισχύς 1";
      var_47_power2 = "Ισχύς 2";
      var_48_power3 = "Ισχύς 3";
      var_49_power4 = "Ισχύς 4";

      // In Game
      var_50_ResumeButtonText = "ΒΙΟΓΡΑΦΙΚΟ";
      var_51_LeaveMatchButtonText = "ΑΝΤΙΜΕΤΩΠΙΣΗ";

      // Photon Error - 32766
      var_52_Notification_32766_Title = "ΑΝΕΞΑΡΤΗΤΟ ΟΝΟΜΑ ΔΩΜΑΤΙΟΥ";
      var_53_Notification_32766_Description = "Ένα δωμάτιο με αυτό το όνομα υπάρχει ήδη";

      // Photon Error - 32764
      var_54_Notification_32764_Title = "ΔΩΜΑΤΙΟ ΚΛΕΙΔΩΜΕΝΟ";
      var_55_Notification_32764_Description = "Δεν μπόρεσε να ενταχθεί στην αίθουσα. Το δωμάτιο ήταν κλειδωμένο";

      // Photon Error - 32765
      var_56_Notification_32765_Title = "ΟΛΟΚΛΗΡΩΜΕΝΟ ΔΩΜΑΤΙΟ";
      var_57_Notification_32765_Description = "Δεν μπόρεσε να ενταχθεί στην αίθουσα. Το δωμάτιο ήταν γεμάτο";

      // Photon Regions
      var_60_PhotonRegion_USA_WEST = "ΗΠΑ, ΔΥΤΙΚΗ";
      // The region texts keep the same comma style as the English ones, with the direction after
      // the comma.
      var_61_PhotonRegion_USA_EAST = "ΗΠΑ, ΑΝΑΤΟΛΙΚΗ";
      var_62_PhotonRegion_SOUTH_KOREA = "ΝΟΤΙΑ ΚΟΡΕΑ";
      var_63_PhotonRegion_SOUTH_AMERICA = "ΝΟΤΙΑ ΑΜΕΡΙΚΗ";
      var_64_PhotonRegion_RUSSIA_EAST = "ΡΩΣΙΑ, ΑΝΑΤΟΛΙΚΗ";
      var_65_PhotonRegion_RUSSIA = "ΡΩΣΙΑ";
      var_66_PhotonRegion_JAPAN = "ΙΑΠΩΝΙΑ";
      var_67_PhotonRegion_INDIA = "ΙΝΔΙΑ";
      var_68_PhotonRegion_EUROPE = "ΕΥΡΩΠΗ";
      var_69_PhotonRegion_CANADA_EAST = "ΚΑΝΑΔΑΣ";
      var_70_PhotonRegion_AUSTRALIA = "ΑΥΣΤΡΑΛΙΑ";
      var_71_PhotonRegion_ASIA = "ΑΣΙΑ";

      // Essential Texts
      var_78_SpellBookTitle = "SPELL ΒΙΒΛΙΟ";

      // Purchases Texts
      var_79_MeleeAttacksTitle = "ΕΠΙΒΕΒΑΙΩΝΟΥΝ ΕΠΙΘΕΣΕΙΣ";
      var_80_BasicAttacksTitle = "ΒΑΣΙΚΕΣ ΕΝΕΡΓΕΙΕΣ";
      var_81_SuperAttacksTitle = "SUPER ΠΡΟΣΕΚΤΙΚΑ";
      var_82_BasicShieldsTitle = "ΒΑΣΙΚΑ ΚΟΜΜΑΤΑ";
      var_83_HealingPowersTitle = "ΑΞΙΟΠΙΣΤΕΣ ΑΡΧΕΣ";
      var_84_AdvancedShieldsTitle = "ΠΡΟΗΓΜΕΝΗ ΑΦΑΙΡΕΣΗ";

      var_86_RobotText = "Ρομπότ";

    } // SET LANGUAGE TO GREEK



    //________________________________SET LANGUAGE
    public void SetLanguageToJapanese()
    {

      // Start Page - Buttons
      var_01_PlayOnlineButton = "オンラインでプレイする";
      // Japanese set, covering the same fields, groups and order as the other language methods.
      // Labels use the full-width colon "：", and the font that draws them must include Japanese
      // glyphs.
      var_02_LanguageButton = "言語";
      var_03_SettingsButton = "設定";
      var_58_CreditsButton = "クレジット";
      var_04_ExitGameButton = "ゲームを終了する";

      // Before Connecting
      var_05_PlayButton = "遊びます";
      var_06_EnterNamePlaceHolder = "あなたの名前を入力してください...";
      var_07_SelectRegionCustomText = "あなたの地域を選択してください";

      // Settings Page
      var_08_FullscreenText = "全画面表示";
      var_09_ResolutionText = "解決方法を選択";
      var_10_GraphicsText = "グラフィックスを選択";
      var_11_QualityFastestText = "最速";
      var_12_QualityFastText = "速い";
      var_13_QualitySimpleText = "シンプル";
      var_14_QualityGoodText = "良い";
      var_15_QualityBeautifulText = "綺麗な";
      var_16_QualityFantasticText = "ファンタスティック";

      // Volume Page
      var_72_CameraSpeedTitleText = "カメラスピード";
      var_73_InterfaceVolumeText = "インターフェース音量";
      var_74_MusicVolumeText = "音楽のボリューム";
      var_75_EffectsVolumeText = "効果量";

      // Credits Page
      var_59_CreditsTitleText = "クレジット";

      // Return Text
      var_17_ProgressLabelText = "読み込んでいます...";

      // Rooms Page
      var_18_JoinRoomText = "お部屋にご参加ください：";
      var_19_CreateRoomText = "お部屋を作る：";
      var_20_SoloBattleText = "ソロバトル";
      var_76_PlayersAvailableText = "利用できるプレイヤー：";
      var_77_PlayersInRoomText = "客室内のプレイヤー：";
      var_21_CreateRoomButton = "部屋を作る";
      // This field holds an English string in the Japanese set as well, so the dropdown title
      // reads the same as in English.
      var_22_SelectSceneDropDown = "SELECT SCENARIO";
      var_23_RoomNameInput = "部屋名を入力してください...";
      var_24_NumPlayersRoom = "プレイヤーの最大数";

      // Team Page
      var_25_RoomListingName = "名：";
      var_26_PlayerListingName = "プレーヤー：";
      var_27_StartMatchButtonText = "ゲームを始める";
      var_28_LockRoomButtonText = "ロックルーム";
      var_29_LeaveRoomButtonText = "部屋を出る";

      // Line Up Page
      var_30_PlayersJoinedText = "参加者：";
      var_85_AddRobotButtonText = "ロボットを追加";
      var_31_SelectCharacterText = "文字を選択";
      var_32_StartButtonText = "開始！";

      // Result Page
      var_33_BattleResultsInfoText = "バトル情報";
      var_34_BattleResultsMessage01Text = "あなたは失う...";
      var_35_BattleResultsMessage02Text = "あなた勝つ！";
      var_36_BattleResultsMessage03Text = "あなたのチームが勝つ！";
      var_37_BattleResultsPlayerName = "名：";
      var_38_BattleResultsPlayerKills = "殺された：";
      var_39_BattleResultsExitButton = "出口";

      // Online Lobby Page
      var_40_StartMatchButtonText = "ゲームを始める";
      var_41_LockRoomButtonText = "ロックルーム";
      var_42_LeaveRoomButtonText = "部屋を出る";

      // Over Pages
      var_43_PlayersTeamAText = "選手チームA";
      var_44_PlayersTeamBText = "選手チームB";
      var_45_PlayerKilledOtherText = "殺された";
      var_46_PlayerKilledOther02Text = "プレーヤー：";

      // Power Texts
      var_46_power1 = "電源1";
      var_47_power2 = "電源2";
      var_48_power3 = "電源3";
      var_49_power4 = "電源4";

      // In Game
      var_50_ResumeButtonText = "履歴書";
      var_51_LeaveMatchButtonText = "終了する";

      // Photon Error - 32766
      var_52_Notification_32766_Title = "無効なルーム名";
      var_53_Notification_32766_Description = "この名前の部屋はすでに存在します";

      // Photon Error - 32764
      var_54_Notification_32764_Title = "部屋がロックされた";
      // The full stop and space inside the string are part of the text; the description is shown
      // as one string without being split.
      var_55_Notification_32764_Description = "部屋に参加できませんでした。 部屋はロックされていた";

      // Photon Error - 32765
      var_56_Notification_32765_Title = "部屋がいっぱい";
      var_57_Notification_32765_Description = "部屋に参加できませんでした。 部屋はいっぱいだった";

      // Photon Regions
      var_60_PhotonRegion_USA_WEST = "アメリカ、ウェスト";
      var_61_PhotonRegion_USA_EAST = "アメリカ、東";
      var_62_PhotonRegion_SOUTH_KOREA = "韓国、韓国";
      var_63_PhotonRegion_SOUTH_AMERICA = "南アメリカ";
      var_64_PhotonRegion_RUSSIA_EAST = "ロシア、東";
      var_65_PhotonRegion_RUSSIA = "ロシア";
      var_66_PhotonRegion_JAPAN = "日本";
      var_67_PhotonRegion_INDIA = "インド";
      var_68_PhotonRegion_EUROPE = "ヨーロッパ";
      var_69_PhotonRegion_CANADA_EAST = "カナダ";
      var_70_PhotonRegion_AUSTRALIA = "オーストラリア";
      var_71_PhotonRegion_ASIA = "アジア";

      // Essential Texts
      var_78_SpellBookTitle = "スペルブック";

      // Purchases Texts
      var_79_MeleeAttacksTitle = "近接攻撃";
      var_80_BasicAttacksTitle = "基本的な攻撃";
      var_81_SuperAttacksTitle = "スーパーアタック";
      var_82_BasicShieldsTitle = "ベーシックシエルズ";
      var_83_HealingPowersTitle = "ヒーリング・パワード";
      var_84_AdvancedShieldsTitle = "アドバンスド・シエルズ";

      // Last assignment of the final language method, matching the robot text that every other
      // method sets last.
      var_86_RobotText = "ロボット";

    } // SET LANGUAGE TO JAPANESE

    #endregion

  } // CLASS

} // NAMESPACE
