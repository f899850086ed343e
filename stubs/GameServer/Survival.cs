// Stand-in for the game server's PvP survival calls. Traffic stores a player's points and answers the
// range they fall in; join puts the player in a waiting room of that range (a full room starts);
// pushes keep each player's wave and death and hand out the traps others set in the room; leave takes
// the player out. The leading wave among the living is the wave to reach (restrictWave): whoever is
// still below it when its round time (restrictTime) has passed is out, and a started room where one
// or none is left alive is finished. The active players read are the living ones of unfinished rooms,
// scored by their wave.
using System;
using System.Collections.Generic;
using System.Linq;
using BraroTo.Message;
using Clan;

namespace GameServer
{
    public sealed partial class Server
    {
        const int RangeWidth = 100;
        /// Host side: players that fill a room, wait before a full room plays, time to reach a new leading wave.
        public int roomSize = 10, startDelayMs = 5000, roundMs = 30000;

        readonly bool survivalEnabled = true;
        readonly DateTime survivalEnd = DateTime.UtcNow.AddHours(2), nextSurvival = DateTime.UtcNow.AddDays(1);
        readonly Dictionary<string, PvPSurvivalRoom> rooms = new Dictionary<string, PvPSurvivalRoom>();
        readonly Dictionary<string, int> survivalPoints = new Dictionary<string, int>();
        readonly Dictionary<string, int> roomRanges = new Dictionary<string, int>();
        readonly List<PlacedTrap> traps = new List<PlacedTrap>();
        int roomCount;

        class PlacedTrap
        {
            public string roomId;
            public PvPSurvivalTrap trap;
            public readonly HashSet<string> deliveredTo = new HashSet<string>();
        }

        void AddSurvival()
        {
            On<PvPSurvivalTrafficRequest>(AbiRequestType.PVP_SURVIVAL_TRAFFIC, r =>
            {
                if (string.IsNullOrEmpty(r.id) || r.point < 0) return new PvPSurvivalTrafficResponse { status = DataInvalid };
                survivalPoints[r.id] = r.point;
                return new PvPSurvivalTrafficResponse { rangeId = RangeOf(r.point) };
            });
            On<ReadPvPSurvivalInfoRequest>(AbiRequestType.READ_PVP_SURVIVAL_INFO, r => new ReadPvPSurvivalInfoResponse
            {
                enable = survivalEnabled,
                ontime = DateTime.UtcNow < survivalEnd,
                tillEndMs = Math.Max(0, (long)(survivalEnd - DateTime.UtcNow).TotalMilliseconds),
                tillNextMs = Math.Max(0, (long)(nextSurvival - DateTime.UtcNow).TotalMilliseconds)
            });
            On<JoinPvPSurvivalRequest>(ClanRequestType.JOIN_PVP_SURVIVAL, r =>
            {
                int point;
                if (r.id == null || !survivalPoints.TryGetValue(r.id, out point) || RangeOf(point) != r.rangeId)
                    return new JoinPvPSurvivalResponse { status = DataInvalid };
                PvPSurvivalRoom room = RoomOf(r.id);
                if (room == null)
                {
                    room = OpenRoom(r.rangeId);
                    room.users.Add(new PvPSurvivalUser { id = r.id, name = r.name });
                    room.alive = room.users.Count;
                    if (room.users.Count == roomSize)
                    {
                        room.roomStatus = RoomStatus.PLAYING;
                        room.beginTime = NowMs() + startDelayMs;
                    }
                }
                return new JoinPvPSurvivalResponse { room = room, point = point };
            });
            On<PushDataPvPSurvivalRequest>(ClanRequestType.PUSH_DATA_PVP_SURVIVAL, r =>
            {
                PvPSurvivalRoom room = Room(r.roomId);
                PvPSurvivalUser user = room == null || r.data == null ? null : room.users.Find(u => u.id == r.data.id);
                if (user == null) return new PushDataPvPSurvivalResponse { status = DataInvalid };
                if (room.restrictTime > 0 && NowMs() >= room.restrictTime)
                    room.users.ForEach(u => u.dead = u.dead || u.wave < room.restrictWave);
                user.wave = r.data.wave;
                user.dead = user.dead || r.data.dead;
                int leading = room.users.Where(u => !u.dead).Select(u => u.wave).DefaultIfEmpty(0).Max();
                if (leading > room.restrictWave)
                {
                    room.restrictWave = leading;
                    room.restrictTime = NowMs() + roundMs;
                }
                CountAlive(room);
                PlacedTrap next = traps.Find(t => t.roomId == room.roomId && t.trap.id != user.id && !t.deliveredTo.Contains(user.id));
                if (next != null) next.deliveredTo.Add(user.id);
                return new PushDataPvPSurvivalResponse { room = room, trap = next == null ? null : next.trap };
            });
            On<TrapPvPSurvivalRequest>(ClanRequestType.TRAP_PVP_SURVIVAL, r =>
            {
                PvPSurvivalRoom room = r.trap == null ? null : Room(r.roomId) ?? RoomOf(r.trap.id);
                if (room == null) return new TrapPvPSurvivalResponse { status = DataInvalid };
                traps.Add(new PlacedTrap { roomId = room.roomId, trap = r.trap });
                return new TrapPvPSurvivalResponse();
            });
            On<LeavePvPSurvivalRequest>(ClanRequestType.LEAVE_PVP_SURVIVAL, r =>
            {
                PvPSurvivalRoom room = Room(r.roomId);
                if (room == null || room.users.RemoveAll(u => u.id == r.id) == 0)
                    return new LeavePvPSurvivalResponse { status = DataInvalid };
                CountAlive(room);
                if (room.users.Count == 0)
                {
                    rooms.Remove(room.roomId);
                    traps.RemoveAll(t => t.roomId == room.roomId);
                }
                return new LeavePvPSurvivalResponse();
            });
            On<ReadUserActiveRequest>(ClanRequestType.READ_CLAN_BOSS_USER_ACTIVE, r => new ReadUserActiveResponse
            {
                users = rooms.Values.Where(room => room.roomStatus != RoomStatus.FINISHED).SelectMany(room => room.users)
                    .Where(u => !u.dead).Select(u => new TopClanBossRecord { userId = u.id, name = u.name, score = u.wave }).ToList()
            });
        }

        static void CountAlive(PvPSurvivalRoom room)
        {
            room.alive = room.users.Count(u => !u.dead);
            if (room.roomStatus == RoomStatus.PLAYING && room.alive <= 1)
                room.roomStatus = RoomStatus.FINISHED;
        }

        static int RangeOf(int point)
        {
            return point / RangeWidth + 1;
        }

        PvPSurvivalRoom Room(string roomId)
        {
            PvPSurvivalRoom room = null;
            if (roomId != null) rooms.TryGetValue(roomId, out room);
            return room;
        }

        PvPSurvivalRoom RoomOf(string userId)
        {
            return rooms.Values.FirstOrDefault(room => room.roomStatus != RoomStatus.FINISHED && room.users.Exists(u => u.id == userId));
        }

        PvPSurvivalRoom OpenRoom(int rangeId)
        {
            PvPSurvivalRoom room = rooms.Values.FirstOrDefault(x => x.roomStatus == RoomStatus.WAITING && roomRanges[x.roomId] == rangeId);
            if (room != null) return room;
            room = new PvPSurvivalRoom { roomId = "room" + (++roomCount), roomStatus = RoomStatus.WAITING, users = new List<PvPSurvivalUser>() };
            rooms[room.roomId] = room;
            roomRanges[room.roomId] = rangeId;
            return room;
        }
    }
}
