// The room screens' jobs (solo and two-team rooms, robots, kicks, lock, leave, start, master change and the
// joiner's room: R1 to R7), each run through the host as a player would, with the other players brought in
// and out, and their clients' RPCs sent, by the host's `remote` commands.
using System.Linq;
using Xunit;

namespace Com.Teltara.MagicaeMundi.Tests
{
    public class RoomJobs
    {
        /// <summary>
        /// Path prefixes of the solo and two-team room screens; the jobs use them both to address
        /// `click` and `show` commands and to build the exact printed lines they expect.
        /// </summary>
        const string Room = "MainCanvas/CurrentRoomCanvas", Teams = "MainCanvas/CurrentRoomWithTwoTeamsCanvas";

        // English words, the name Ann, connected and in the lobby.
        const string Online = @"
            click ControlPanel/Language/EnglishButton
            click ControlPanel/MainMenu/PlayOnlineButton
            type ControlPanel/PlayOnline/PlayerNameInput Ann
            click ControlPanel/PlayOnline/PlayButton
            wait 2
            ";

        // Ann creates the four-seat room "Arena" and is its master.
        const string Create = @"
            type MainCanvas/LobbyCanvas/RoomNameInput Arena
            type MainCanvas/LobbyCanvas/NumOfPlayersInput 4
            click MainCanvas/LobbyCanvas/CreateRoomButton
            click MainCanvas/SelectCharacter/StartButton
            wait 1
            ";

        // Ann joins the lobby's first room ("Den", made by `remote room`).
        const string JoinDen = @"
            wait 1
            click MainCanvas/LobbyCanvas/RoomList/RoomListing(Clone)
            click MainCanvas/SelectCharacter/StartButton
            wait 1
            ";

        /// <summary>The texts of the lines that end in `field: Text "..."`, in order.</summary>
        static string[] Texts(string[] lines, string field)
        {
            // Keeps matching lines in order and takes the text after the line's first quote, with
            // trailing quotes and spaces cut, so `.../playerName: Text "Player: Ann"` gives
            // `Player: Ann`; the '/' before the field keeps `botPlayerName` lines out of a
            // `playerName` query.
            return lines.Where(l => l.Contains("/" + field + ": Text \"")).Select(l => l.Substring(l.IndexOf('"') + 1).TrimEnd('"').Trim()).ToArray();
        }

        /// <summary>The menu at the front: MainCanvas's last child printed.</summary>
        static string Front(string[] lines)
        {
            // "MainCanvas/" is 11 characters, so the rest having no '/' keeps direct children
            // only, and having no ':' keeps node lines and drops field lines:
            // `MainCanvas/LobbyCanvas` counts, `MainCanvas/LobbyCanvas/RoomList` does not; `Last`
            // throws if no child was printed.
            return lines.Last(l => l.StartsWith("MainCanvas/") && !l.Substring(11).Contains('/') && !l.Contains(':'));
        }

        [Fact]
        public void R1_SoloRoomListsPlayersAndFollowsJoinsAndLeaves()
        {
            // The remote room Den has three seats, is open and solo, with its master named Master;
            // `shows` holds one array of printed lines per `show` command, in script order.
            string[][] shows = HostRun.Shows(HostRun.Run(Online + "remote room Den 3 open solo Scenario 2" + JoinDen + @"
                show MainCanvas
                remote join Bob
                wait 0.5
                show " + Room + @"
                remote leave Bob
                wait 0.5
                show " + Room + @"
                quit"));
            Assert.Equal(Room, Front(shows[0]));
            // The first show printed all of MainCanvas, so only the room screen's lines are kept
            // for the checks below.
            string[] room = shows[0].Where(l => l.StartsWith(Room)).ToArray();
            // The master's row comes first, then Ann, who joined second.
            Assert.Equal(new[] { "Player: Master", "Player: Ann" }, Texts(room, "playerName"));
            Assert.Contains(Room + "/countPlayersText: Text \"2 / 3\"", room);
            Assert.Contains(Room + "/mapTextLabel: Text \"Scenario 2\"", room);
            Assert.Contains(Room + "/roomNameTitle: Text \"Den\"", room);
            Assert.Contains(Room + "/lockIconImage: Image fill=1.00 disabled", room);
            // Not the master: no start, lock, robots or kicks; leave only.
            Assert.Contains(Room + "/LeaveRoomButton: Button", room);
            // Any line naming a master-only control fails, whether it is a button line or one of
            // its fields.
            Assert.DoesNotContain(room, l => l.Contains("StartMatchButton") || l.Contains("LockRoomButton") || l.Contains("AddRobotButton") || l.Contains("kickPlayerButton"));

            // Bob's join and leave reach Ann's screen without her acting; the count goes 2/3, 3/3,
            // back to 2/3.
            Assert.Equal(new[] { "Player: Master", "Player: Ann", "Player: Bob" }, Texts(shows[1], "playerName"));
            Assert.Contains(Room + "/countPlayersText: Text \"3 / 3\"", shows[1]);
            Assert.Equal(new[] { "Player: Master", "Player: Ann" }, Texts(shows[2], "playerName"));
            Assert.Contains(Room + "/countPlayersText: Text \"2 / 3\"", shows[2]);
        }

        [Fact]
        public void R2_RobotsUpToTheLimitWithNumbersNeverReused()
        {
            // Each command ends in a newline, so repeating it five times gives five separate
            // clicks.
            string add = "click " + Room + "/AddRobotButton\n";
            // The first sound check comes after five adds and the second after a sixth; the kicked
            // row [1] is the second robot, and one more add follows.
            string[][] shows = HostRun.Shows(HostRun.Run(Online + Create + string.Concat(Enumerable.Repeat(add, 5)) + @"
                show Managers/Audio/RobotLimitSound
                " + add + @"
                show Managers/Audio/RobotLimitSound
                show " + Room + @"/Players
                click " + Room + @"/Players/BOTPlayerListing(Clone)[1]/kickPlayerButton
                " + add + @"
                show " + Room + @"/Players
                quit"));
            // Five robots leave the limit sound silent; the sixth add plays it and adds no row, as
            // the five names below show.
            Assert.Contains("stopped", shows[0].Single());
            Assert.Contains("playing", shows[1].Single());
            Assert.Equal(new[] { "Robot (1)", "Robot (2)", "Robot (3)", "Robot (4)", "Robot (5)" }, Texts(shows[2], "botPlayerName"));
            Assert.Equal(5, shows[2].Count(l => l.EndsWith("/kickPlayerButton: Button")));
            // After Robot (2) is kicked, the new robot is numbered 6: the freed 2 is not given
            // again.
            Assert.Equal(new[] { "Robot (1)", "Robot (3)", "Robot (4)", "Robot (5)", "Robot (6)" }, Texts(shows[3], "botPlayerName"));
        }

        [Fact]
        public void R2_MobileRobotLimitIsLower()
        {
            string add = "click " + Room + "/AddRobotButton\n";
            // Run gets `null` and "--mobile" as further arguments; here the sound is checked after
            // three adds, and the fourth add plays it.
            string[][] shows = HostRun.Shows(HostRun.Run(Online + Create + add + add + add + "show Managers/Audio/RobotLimitSound\n" + add + @"
                show Managers/Audio/RobotLimitSound
                show " + Room + @"/Players
                quit", null, "--mobile"));
            Assert.Contains("stopped", shows[0].Single());
            Assert.Contains("playing", shows[1].Single());
            // Only three robots are listed, so the fourth add was refused.
            Assert.Equal(new[] { "Robot (1)", "Robot (2)", "Robot (3)" }, Texts(shows[2], "botPlayerName"));
        }

        [Fact]
        public void R3_MasterKicksAPlayer()
        {
            // Rows are indexed from zero, so `PlayerListing(Clone)[1]` is Bob's row, with Ann's
            // own at [0].
            string output = HostRun.Run(Online + Create + @"
                remote join Bob
                remote join Cy
                wait 0.5
                show " + Room + @"/Players
                click " + Room + @"/Players/PlayerListing(Clone)[1]/kickPlayerButton
                wait 0.5
                show " + Room + @"
                remote rooms
                quit");
            string[][] shows = HostRun.Shows(output);
            Assert.Equal(new[] { "Player: Ann", "Player: Bob", "Player: Cy" }, Texts(shows[0], "playerName"));
            // A kick button on the others' rows, not on the master's own.
            Assert.DoesNotContain(Room + "/Players/PlayerListing(Clone)[0]/kickPlayerButton: Button", shows[0]);
            // Two kick buttons, for Bob's and Cy's rows.
            Assert.Equal(2, shows[0].Count(l => l.EndsWith("/kickPlayerButton: Button")));
            Assert.Equal(new[] { "Player: Ann", "Player: Cy" }, Texts(shows[1], "playerName"));
            Assert.Contains(Room + "/countPlayersText: Text \"2 / 4\"", shows[1]);
            // The leading newline anchors the match to the start of the server's reply line.
            Assert.Contains("\nremote rooms: Arena 2 / 4 open", output);
        }

        [Fact]
        public void R4_LockLeaveAndStart()
        {
            // The room is locked while Bob is in it, so Dan's join is refused; it is unlocked,
            // locked again and left. Ann then makes Keep from the second scenario item without
            // typing a seat count, Eve joins, and the match starts.
            string output = HostRun.Run(Online + Create + @"
                remote join Bob
                click " + Room + @"/LockRoomButton
                show " + Room + @"/lockIconImage
                remote join Dan
                click " + Room + @"/LockRoomButton
                show " + Room + @"/lockIconImage
                click " + Room + @"/LockRoomButton
                click " + Room + @"/LeaveRoomButton
                wait 2
                show MainCanvas
                click MainCanvas/LobbyCanvas/SelectScene_CustomText/SceneList/ScenarioItem(Clone)[1]
                type MainCanvas/LobbyCanvas/RoomNameInput Keep
                click MainCanvas/LobbyCanvas/CreateRoomButton
                click MainCanvas/SelectCharacter/StartButton
                wait 1
                remote join Eve
                click " + Room + @"/StartMatchButton
                wait 1
                show Scene
                remote rooms
                remote join Fay
                quit");
            string[][] shows = HostRun.Shows(output);
            // Each `show` of the icon prints one line, so `Single` also checks nothing else was
            // printed.
            Assert.Contains("enabled", shows[0].Single());
            // The "> " echo of the command directly followed by the refusal ties the refusal to
            // Dan's join.
            Assert.Contains("> remote join Dan\nremote join: refused", output);
            Assert.Contains("disabled", shows[1].Single());
            // Locked again and left: back in the lobby, whose row for it (Bob stays) has the lock icon.
            Assert.Equal("MainCanvas/LobbyCanvas", Front(shows[2]));
            Assert.Equal(new[] { "Arena" }, Texts(shows[2], "_roomNameText"));
            // After Ann leaves, Arena is still listed with the lock icon on, and it is the only
            // room row the lobby shows.
            Assert.Contains("MainCanvas/LobbyCanvas/RoomList/RoomListing(Clone)/roomLockIcon: Image fill=1.00 enabled", shows[2]);
            // Start: the scenario's scene; the room is closed and no lobby lists it (only Arena is left).
            Assert.Equal("Scene: Scenario 2", shows[3].Single());
            // The single `remote rooms` reply lists only Arena, with one player, closed, and the
            // next echoed line follows at once, so Keep is not listed after Start; Fay's join is
            // then refused.
            Assert.Contains("> remote rooms\nremote rooms: Arena 1 / 4 closed\n> remote join Fay\nremote join: refused", output);
        }

        [Fact]
        public void R5_TwoTeamsRoom()
        {
            // With the solo toggle cleared before Create, the room opens on the two-team screen.
            string output = HostRun.Run(Online + @"
                set MainCanvas/LobbyCanvas/soloBattleToggle false
                " + Create + @"
                remote join Bob
                remote join Cy
                wait 0.5
                click " + Teams + @"/goToTeamAButton
                show Managers/Audio/TeamRefusedSound
                click " + Teams + @"/goToTeamBButton
                show Managers/Audio/TeamRefusedSound
                show " + Teams + @"
                click " + Teams + @"/LockRoomButton
                show " + Teams + @"/lockIconImage
                remote rooms
                click " + Teams + @"/LockRoomButton
                remote rooms
                click " + Teams + @"/StartMatchButton
                wait 1
                show Scene
                remote rooms
                quit");
            string[][] shows = HostRun.Shows(output);
            // Ann can't leave team A alone; going to A while in A changes nothing.
            Assert.Contains("stopped", shows[0].Single());
            Assert.Contains("playing", shows[1].Single());
            // The team rows are told apart by their TeamA or TeamB path prefix.
            Assert.Equal(new[] { "Player: Ann" }, Texts(shows[2].Where(l => l.StartsWith(Teams + "/TeamA/")).ToArray(), "playerName"));
            Assert.Equal(new[] { "Player: Bob", "Player: Cy" }, Texts(shows[2].Where(l => l.StartsWith(Teams + "/TeamB/")).ToArray(), "playerName"));
            Assert.Contains(Teams + "/countPlayersText: Text \"3 / 4\"", shows[2]);
            Assert.Contains(Teams + "/roomNameTitle: Text \"Arena\"", shows[2]);
            // Exactly one map line exists, whatever its scenario number.
            Assert.Single(shows[2], l => l.StartsWith(Teams + "/mapTextLabel: Text \"Scenario "));
            Assert.Contains(Teams + "/StartMatchButton: Button", shows[2]);
            // Lock closes and hides it; unlock lists it again; Start hides it and loads the scenario.
            Assert.Contains("enabled", shows[3].Single());
            // The first `remote rooms` is directly followed by the next echoed command, so it
            // listed nothing while the room was locked; after unlocking, the room is listed again
            // as 3/4 open.
            Assert.Contains("> remote rooms\n> click " + Teams + "/LockRoomButton\n> remote rooms\nremote rooms: Arena 3 / 4 open\n", output);
            Assert.StartsWith("Scene: Scenario ", shows[4].Single());
            // The final `remote rooms` prints nothing before `quit`; carriage returns are removed
            // so the check holds with either line ending.
            Assert.EndsWith("> remote rooms\n> quit", output.Replace("\r", "").TrimEnd());
        }

        [Fact]
        public void R6_MasterLeavingMakesOthersLeave()
        {
            // Den is made without a scenario name; after Master leaves and the wait, Ann must be
            // back in the lobby.
            string[][] shows = HostRun.Shows(HostRun.Run(Online + "remote room Den 3 open solo" + JoinDen + @"
                remote join Bob
                remote leave Master
                wait 2
                show MainCanvas
                quit"));
            Assert.Equal("MainCanvas/LobbyCanvas", Front(shows[0]));
            // The lobby's single Den row now reports one player of three.
            Assert.Contains("MainCanvas/LobbyCanvas/RoomList/RoomListing(Clone)/countPlayersText: Text \"1 / 3\"", shows[0]);
        }

        [Fact]
        public void R1_R5_RoomScreensReadTheJoinedRoomsKind()
        {
            // Solo unticked, then someone else's solo room; then, after Leave, a teams room: each screen
            // must read "sb" of the room joined, not what was set before.
            string output = HostRun.Run(Online + @"
                set MainCanvas/LobbyCanvas/soloBattleToggle false
                remote room Den 3 open solo" + JoinDen + @"
                show " + Room + @"
                click " + Room + @"/LeaveRoomButton
                wait 1
                remote leave Master
                remote room Duo 4 open teams Scenario 2" + JoinDen + @"
                show " + Teams + @"
                click " + Teams + @"/LeaveRoomButton
                wait 2
                show MainCanvas
                quit");
            string[][] shows = HostRun.Shows(output);
            // Each field must print exactly one line because of `Single`; Den, made without a
            // scenario name, reads "Scenario 1".
            Assert.Equal(new[] { "Den", "Scenario 1", "2 / 3" }, new[] { "roomNameTitle", "mapTextLabel", "countPlayersText" }.Select(f => Texts(shows[0], f).Single()));
            Assert.Contains(Room + "/lockIconImage: Image fill=1.00 disabled", shows[0]);
            Assert.Equal(new[] { "Duo", "Scenario 2", "2 / 4" }, new[] { "roomNameTitle", "mapTextLabel", "countPlayersText" }.Select(f => Texts(shows[1], f).Single()));
            Assert.Contains(Teams + "/lockIconImage: Image fill=1.00 disabled", shows[1]);
            // Leaving the teams screen returns Ann to the lobby.
            Assert.Equal("MainCanvas/LobbyCanvas", Front(shows[2]));
        }

        [Fact]
        public void R7_JoinersRoomFollowsTheMastersRpcs()
        {
            // Ann joins Den, whose master sends her its robots and its lock; then Duo, whose master sends the teams.
            string output = HostRun.Run(Online + "remote room Den 3 open solo" + JoinDen + @"
                remote rpc Master " + Room + @" RPC_CleanBOTList
                remote rpc Master " + Room + @" RPC_AddBOTsInRoom 1
                remote rpc Master " + Room + @" RPC_AddBOTsInRoom 3
                show " + Room + @"/Players
                remote rpc Master " + Room + @" RPC_BOTPlayerLeftRoom 1
                show " + Room + @"/Players
                remote close Den
                show " + Room + @"/lockIconImage
                remote rpc Master " + Room + @" UpdateLockIconStatus
                show " + Room + @"/lockIconImage
                remote rpc Cy " + Room + @" UpdateLockIconStatus
                remote rpc Master " + Room + @" InsertPlayerInTeamA Master
                click " + Room + @"/LeaveRoomButton
                wait 1
                remote room Duo 4 open teams
                wait 1
                click MainCanvas/LobbyCanvas/RoomList/RoomListing(Clone)[1]
                click MainCanvas/SelectCharacter/StartButton
                wait 1
                show " + Teams + @"
                remote rpc Master " + Teams + @" RPC_CleanPlayerLists
                remote rpc Master " + Teams + @" InsertPlayerInTeamA Master
                remote rpc Master " + Teams + @" InsertPlayerInTeamB Ann
                show " + Teams + @"
                quit");
            string[][] shows = HostRun.Shows(output);
            Assert.Equal(new[] { "Player: Master", "Player: Ann" }, Texts(shows[0], "playerName"));
            Assert.Equal(new[] { "Robot (1)", "Robot (3)" }, Texts(shows[0], "botPlayerName"));
            // Only Robot (3) is left after the leave call with number 1.
            Assert.Equal(new[] { "Robot (3)" }, Texts(shows[1], "botPlayerName"));
            // Closed on the server, the icon waits for the master's redraw; Cy is in no room, and the solo screen has no team insert.
            Assert.Contains("disabled", shows[2].Single());
            Assert.Contains("enabled", shows[3].Single());
            Assert.Contains("> remote rpc Cy " + Room + " UpdateLockIconStatus\nremote rpc: refused", output);
            // The match starts after the screen path, so it is the refusal of the team insert sent
            // to the solo screen.
            Assert.Contains("InsertPlayerInTeamA Master\nremote rpc: refused", output);
            // The teams stay empty until the master's lists arrive.
            Assert.DoesNotContain(shows[4], l => l.Contains("/PlayerListing"));
            Assert.Equal(new[] { "Player: Master" }, Texts(shows[5].Where(l => l.StartsWith(Teams + "/TeamA/")).ToArray(), "playerName"));
            Assert.Equal(new[] { "Player: Ann" }, Texts(shows[5].Where(l => l.StartsWith(Teams + "/TeamB/")).ToArray(), "playerName"));
        }

        [Fact]
        public void R7_MasterSendsAJoinerItsRobotsOrTeams()
        {
            // `remote rpcs` prints the RPCs the master sent since its previous use, judging by the
            // empty first reply; two robots with no one else there send nothing.
            string output = HostRun.Run(Online + Create + @"
                click " + Room + @"/AddRobotButton
                click " + Room + @"/AddRobotButton
                remote rpcs
                remote join Bob
                wait 0.5
                remote rpcs
                click " + Room + @"/LeaveRoomButton
                wait 1
                set MainCanvas/LobbyCanvas/soloBattleToggle false
                type MainCanvas/LobbyCanvas/RoomNameInput Duel
                click MainCanvas/LobbyCanvas/CreateRoomButton
                click MainCanvas/SelectCharacter/StartButton
                wait 1
                remote join Cy
                wait 0.5
                remote rpcs
                quit");
            // Grouping by `remote rpcs` gives one array per such command instead of per `show`.
            string[][] sent = HostRun.Shows(output, "remote rpcs");
            Assert.Empty(sent[0]);
            // "remote rpcs: Bob " is 17 characters, plus the path and a space, so the substring
            // leaves only the call; Bob gets a list clear and then each robot by its number.
            Assert.Equal(new[] { "RPC_CleanBOTList", "RPC_AddBOTsInRoom 1", "RPC_AddBOTsInRoom 2" }, sent[1].Where(l => l.StartsWith("remote rpcs: Bob " + Room + " ")).Select(l => l.Substring(18 + Room.Length)));
            // The teams room has no robots: Cy gets the lists, the master in A and Cy in B.
            Assert.Equal(new[] { "RPC_CleanPlayerLists", "InsertPlayerInTeamA Ann", "InsertPlayerInTeamB Cy" }, sent[2].Where(l => l.StartsWith("remote rpcs: Cy " + Teams + " ")).Select(l => l.Substring(17 + Teams.Length)));
            // The third reply has no robot call and no line addressed to anyone but Cy.
            Assert.DoesNotContain(sent[2], l => l.Contains("RPC_AddBOTsInRoom") || !l.StartsWith("remote rpcs: Cy "));
        }
    }
}
