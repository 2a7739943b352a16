// Stand-in for the game server, so that the bot client can be tried and tested on this machine.
// It answers the events of ../../../shared/protocol.md plainly: any account logs in, lobby
// services, rooms and whole games. Start: node stubs/server/server.js PORT
// A line "EVENT {json}" typed on its standard input is sent to every client.
const { Server } = require('socket.io');
const readline = require('readline');
const crypto = require('crypto');

const port = Number(process.argv[2] || 3000);
const io = new Server(port, { allowEIO3: true });

// The client's enums: UserState and eRoomState (WAIT 0, GAME_PLAY 1), eRetCode.FAIL_JOIN_ROOM,
// and the n_betting_type numbers the bots send.
const WAIT = 0, GAME_PLAY = 1, FAIL_JOIN_ROOM = -6;
const BBING = 1, CALL = 2, HALF = 3, DIE = 4, CHECK = 5;
const SEATS = 5, STEP_MS = 600, TURN_MS = 20000;

const accounts = new Map(); // account id -> profile, kept while the server runs
const sockets = new Map();  // account id -> its connection
const rooms = new Map();    // uuid -> room
let nextId = 1;

function log(text) { console.log(new Date().toISOString().substring(11, 23) + ' ' + text); }
function send(id, name, data) {
  const socket = sockets.get(id);
  if (socket) socket.emit(name, data);
}
function toRoom(room, name, data, extra) {
  log(`-> room ${room.uuid} ${name} ${JSON.stringify(data)}`);
  new Set([...room.seats, ...(extra || [])]).forEach(id => send(id, name, data));
}
// Each room has one next step; a step of a game with fewer than two players still in ends it.
function later(room, fn, ms) {
  clearTimeout(room.timer);
  room.timer = setTimeout(() => (room.game && inPlay(room.game).length < 2 ? endGame(room) : fn()), ms || STEP_MS);
}

function profile(id) {
  if (!accounts.has(id)) {
    const n_id = nextId++;
    // Money enough for every stake channel, one jackpot bell, a full key gauge and a reward.
    accounts.set(id, { id, n_id, money: 1000000, coffers: 0, reward: 10000, bell: 1, key: 100,
      win: 0, lose: 0, star: 0, grade: (n_id % 5) + 1 });
  }
  return accounts.get(id);
}

const handlers = {
  requestSocketLogin(socket, data) {
    const a = profile(data.account_id);
    socket.data.id = a.id;
    sockets.set(a.id, socket);
    socket.emit('responseSocketLogin', { str_userid: a.id, str_nickname: a.id, n_id: a.n_id, n_level: 30,
      n_star_level: a.star, n_sex: 0, n_win: a.win, n_lose: a.lose, n_coffers: a.coffers, n_money: a.money,
      n_reward: a.reward, n_bell_count: a.bell, n_avata: 0, f_key_gauge: a.key, f_star_gauge: 0, f_bell_gauge: 0 });
  },
  requestGetJackpot(socket, data, a) {
    let take = 0;
    if (data.n_type === '0') { take = a.bell * 20000; a.bell = 0; }
    else if (a.key >= 100) { take = 50000; a.key = 0; }
    a.money += take;
    socket.emit('responseGetJackpot', { f_key_gauge: a.key, big_money: String(a.money), n_type: data.n_type,
      n_take_money: String(take), n_bell_count: a.bell });
  },
  requestConnectCoffer(socket, data, a) {
    socket.emit('responseConnectCoffer', { mem_money: String(a.money), mem_coffers: String(a.coffers), mem_conn_coffer: true });
  },
  requestCoffersDeposit(socket, data, a) {
    const amount = Math.max(0, Math.min(Number(data.amount), a.money));
    a.money -= amount; a.coffers += amount;
    socket.emit('responseCoffersDeposit', { mem_money: String(a.money), mem_coffers: String(a.coffers) });
  },
  requestCoffersWithDraw(socket, data, a) {
    const amount = Math.max(0, Math.min(Number(data.amount), a.coffers));
    a.coffers -= amount; a.money += amount;
    socket.emit('responseCoffersWithDraw', { mem_money: String(a.money), mem_coffers: String(a.coffers) });
  },
  requestUseReward(socket, data, a) {
    a.money += a.reward; a.reward = 0;
    socket.emit('responseUseReward', { mem_reward: '0', mem_money: String(a.money) });
  },
  requestCreateRoom(socket, data, a) {
    leaveRoom(a.id);
    const room = { uuid: crypto.randomUUID(), name: data.name, room_type: Number(data.room_type),
      stakes: Number(data.stakes), admission: Number(data.admission_game_money), master: a.id,
      seats: [a.id], ready: new Set([a.id]), state: WAIT, real_user: false, game: null };
    rooms.set(room.uuid, room);
    socket.emit('responseCreateRoom', { uuid: room.uuid, name: room.name, room_type: room.room_type,
      admission_game_money: room.admission, stakes: room.stakes, mem_nickname: a.id, real_user: false });
  },
  // A room of the stake that waits is taken first, else one in play with a free seat, where the
  // joiner sits out the running game.
  requestJoinRoom(socket, data, a) {
    const free = [...rooms.values()].filter(r => r.stakes === Number(data.stakes) && r.seats.length < SEATS
      && !r.seats.includes(a.id));
    const room = free.find(r => r.state === WAIT) || free[0];
    if (!room) {
      socket.emit('responseError', { ret_code: FAIL_JOIN_ROOM, mem_str_user_id: a.id, str_user_id: a.id });
      return;
    }
    leaveRoom(a.id);
    room.seats.push(a.id);
    room.ready.add(a.id);
    toRoom(room, 'ntJoinRoom', { mem_nickname: a.id, str_uuid: room.uuid, str_name: room.name,
      n_room_type: room.room_type, n_admission_game_money: room.admission, n_stakes: room.stakes,
      n_state: room.state, str_masterName: room.master, real_user: room.real_user,
      array_users: room.seats.map((id, index) => {
        const u = accounts.get(id);
        return { str_user_id: id, n_id: u.n_id, str_nickname: id, n_avata: 0, n_level: 30, n_star_level: u.star,
          f_star_gauge: 0, n_money: u.money, n_state: room.game && inPlay(room.game).includes(id) ? GAME_PLAY : WAIT,
          n_index: index };
      }) });
    tryStart(room);
  },
  requestReGame(socket, data, a) {
    const room = rooms.get(data.mem_str_room_uuid);
    if (!room || !room.seats.includes(a.id)) return;
    room.ready.add(a.id);
    tryStart(room);
  },
  requestGameOut(socket, data, a) {
    leaveRoom(a.id);
  },
  requestBetting(socket, data, a) {
    const room = roomOf(a.id);
    const game = room && room.game;
    if (!game || game.phase !== 'bet' || game.turn !== a.id || game.folded.has(a.id)) return;
    bet(room, a, Number(data.n_betting_type));
  },
  requestChangeCards(socket, data, a) {
    const room = roomOf(a.id);
    const game = room && room.game;
    if (!game || game.phase !== 'change' || game.turn !== a.id || game.folded.has(a.id)) return;
    changeCards(room, a, data.array_change_cards || []);
  },
  disconnect(socket) {
    socket.disconnect(true);
  },
};

function roomOf(id) { return [...rooms.values()].find(r => r.seats.includes(id)); }

function leaveRoom(id) {
  const room = roomOf(id);
  if (!room) return;
  const a = accounts.get(id);
  const game = room.game;
  if (game && game.players.includes(id) && !game.folded.has(id)) {
    if (game.turn === id && game.phase === 'bet') bet(room, a, DIE);
    else {
      game.folded.add(id);
      if (game.turn === id) changeCards(room, a, []);
      else if (inPlay(game).length < 2) later(room, () => endGame(room));
    }
  }
  room.seats = room.seats.filter(seat => seat !== id);
  room.ready.delete(id);
  toRoom(room, 'ntGameOut', { n_id: a.n_id, str_user_id: id, b_is_game_out: true, b_is_realUser: false }, [id]);
  if (room.seats.length === 0) {
    clearTimeout(room.timer);
    rooms.delete(room.uuid);
    log(`-> all broadCastDeleteRoom ${room.uuid}`);
    io.emit('broadCastDeleteRoom', { mem_str_uuid: room.uuid });
  }
}

function tryStart(room) {
  if (room.state !== WAIT || room.starting) return;
  room.starting = true;
  later(room, () => {
    room.starting = false;
    const players = room.seats.filter(id => room.ready.has(id));
    if (room.state !== WAIT || players.length < 2) return;
    startGame(room, players);
  }, 1500);
}

function newDeck() {
  const deck = [];
  for (const suit of 'SDHC') for (let n = 1; n <= 13; n++) deck.push(suit + '_' + n);
  for (let i = deck.length - 1; i > 0; i--) {
    const j = Math.floor(Math.random() * (i + 1));
    [deck[i], deck[j]] = [deck[j], deck[i]];
  }
  return deck;
}

function startGame(room, players) {
  room.state = GAME_PLAY;
  room.ready.clear();
  const game = room.game = { players, folded: new Set(), hands: {}, deck: newDeck(), discards: [], pot: 0,
    round: 0, phase: 'bet', turn: null, bets: [], acted: new Set(), lastBet: room.stakes };
  for (const id of players) {
    const a = accounts.get(id);
    const ante = Math.min(room.stakes, a.money);
    a.money -= ante; game.pot += ante;
    game.hands[id] = game.deck.splice(0, 4);
  }
  toRoom(room, 'ntStartPlay', { mem_str_uuid: room.uuid, array_users: players.map(id => ({
    n_id: accounts.get(id).n_id, str_user_id: id, n_ai_grade: accounts.get(id).grade, array_holding_cards: game.hands[id] })) });
  later(room, () => {
    game.turn = inPlay(game)[0];
    toRoom(room, 'ntStartBetting', { str_start_bet_user_id: game.turn });
    turnTimer(room);
  });
}

function inPlay(game) { return game.players.filter(id => !game.folded.has(id)); }

// A turn with no answer counts as DIE, or as no change.
function turnTimer(room) {
  const game = room.game, turn = game.turn, phase = game.phase, round = game.round;
  clearTimeout(game.turnTimer);
  game.turnTimer = setTimeout(() => {
    if (room.game !== game || game.turn !== turn || game.phase !== phase || game.round !== round) return;
    log(`turn of ${turn} timed out`);
    if (phase === 'bet') bet(room, accounts.get(turn), DIE);
    else changeCards(room, accounts.get(turn), []);
  }, TURN_MS);
}

function bet(room, a, type) {
  const game = room.game;
  let amount = 0;
  if (type === BBING) amount = room.stakes;
  else if (type === CALL) amount = game.lastBet;
  else if (type === HALF) amount = Math.max(room.stakes, Math.floor(game.pot / 2));
  else if (type === DIE) game.folded.add(a.id);
  amount = Math.min(amount, a.money);
  if (type === BBING || type === HALF) game.lastBet = amount;
  a.money -= amount; game.pot += amount;
  game.bets.push(type); game.acted.add(a.id);
  clearTimeout(game.turnTimer);
  toRoom(room, 'ntBetting', { n_id: a.n_id, big_user_money: String(a.money) });
  const players = inPlay(game);
  const next = players.find(id => !game.acted.has(id));
  later(room, () => {
    if (next) {
      game.turn = next;
      toRoom(room, 'ntNextBettingUserId', { str_next_bet_user_id: next, current_round_betting_infos: game.bets,
        n_betting_money: String(game.lastBet) });
      turnTimer(room);
    } else if (game.round === 3) endGame(room);
    else {
      game.round++;
      game.phase = 'change';
      game.turn = players[0];
      game.changed = new Set();
      toRoom(room, 'ntStartRound', { str_round_start_user: game.turn, n_round_count: game.round, str_room_uuid: room.uuid });
      turnTimer(room);
    }
  });
}

function changeCards(room, a, cards) {
  const game = room.game;
  const hand = game.hands[a.id];
  const given = cards.filter(card => hand.includes(card));
  for (const card of given) {
    if (game.deck.length === 0) game.deck = game.discards.splice(0).sort(() => Math.random() - 0.5);
    hand[hand.indexOf(card)] = game.deck.pop();
    game.discards.push(card);
  }
  game.changed.add(a.id);
  clearTimeout(game.turnTimer);
  const next = inPlay(game).find(id => !game.changed.has(id)) || '';
  later(room, () => {
    toRoom(room, 'ntChangeCard', { currentUser: a.id, nextUser: next, n_id: a.n_id, array_change_cards: given,
      array_new_Card: hand });
    if (next) {
      game.turn = next;
      return turnTimer(room);
    }
    later(room, () => {
      game.phase = 'bet';
      game.bets = [];
      game.acted = new Set();
      game.lastBet = room.stakes;
      game.turn = inPlay(game)[0];
      toRoom(room, 'ntNextBettingUserId', { str_next_bet_user_id: game.turn, current_round_betting_infos: [],
        n_betting_money: '0' });
      turnTimer(room);
    });
  });
}

// The winner is the player still in whose highest card is lowest; the first seated wins a tie.
// When every player has folded or left, the winner is found among them all.
function endGame(room) {
  const game = room.game;
  const high = id => Math.max(...game.hands[id].map(card => Number(card.split('_')[1])));
  const winner = (inPlay(game).length ? inPlay(game) : game.players).reduce((best, id) => (high(id) < high(best) ? id : best));
  clearTimeout(game.turnTimer);
  accounts.get(winner).money += game.pot;
  for (const id of game.players) {
    const a = accounts.get(id);
    if (id === winner) a.win++; else a.lose++;
  }
  for (const id of game.players) {
    const a = accounts.get(id);
    toRoom(room, 'ntGameEnd', { str_user_id: id, str_room_uuid: room.uuid, str_win_user_name: winner, n_win: a.win,
      n_lose: a.lose, n_star_level: a.star, n_bell_count: a.bell, n_money: String(a.money), n_reward: null,
      f_key_gauge: a.key, f_star_gauge: 0, f_bell_gauge: 0 });
  }
  toRoom(room, 'renwalData', { userList: game.players.map(id => ({ mem_str_user_id: id, mem_n_money: String(accounts.get(id).money) })) });
  room.game = null;
  room.state = WAIT;
}

io.on('connection', socket => {
  socket.onAny((name, data) => {
    data = data || {};
    log(`<- ${socket.data.id || socket.id} ${name} ${JSON.stringify(data)}`);
    const a = accounts.get(socket.data.id);
    if (!handlers[name]) return;
    if (name !== 'requestSocketLogin' && name !== 'disconnect' && !a) return;
    handlers[name](socket, data, a);
  });
  socket.on('disconnect', () => {
    const id = socket.data.id;
    if (!id || sockets.get(id) !== socket) return;
    log(`disconnected ${id}`);
    sockets.delete(id);
    leaveRoom(id);
  });
});

readline.createInterface({ input: process.stdin }).on('line', line => {
  const match = line.match(/^(\S+)\s*(.*)$/);
  if (!match) return;
  let data;
  try { data = match[2] ? JSON.parse(match[2]) : {}; } catch (e) { return log(`not JSON: ${match[2]}`); }
  log(`-> all ${match[1]} ${JSON.stringify(data)}`);
  io.emit(match[1], data);
});

log(`stand-in game server on port ${port}`);
