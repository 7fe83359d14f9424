/*
 * Stands in for the app's native engine library "chessengine" (libchessengine.so), which
 * 001_IXTADORIxneLioAndroid/src/Engine.cs binds with DllImport("chessengine").
 * It does no chess search itself: it hands the commands on to Debian's `stockfish` process
 * (UCI over pipes) and hands moves and hints back through the callbacks, in the Chess.Move
 * encoding (to | from<<6 | promo<<12 | EP bit 15 | castle bit 16, a1 = 0).
 *
 * Exports (as Engine.cs calls them): set_debug_log_function, init, xamarin_init,
 * xamarin_thread_wakeup.
 *
 * Where stockfish is: $CHESSENGINE_STOCKFISH, else `stockfish` on PATH, else /usr/games/stockfish.
 * $CHESSENGINE_VERBOSE (any value) logs every command and answer through the log callback.
 *
 * Threads: a command thread pulls the queued commands (command_is_waiting / get_command) when
 * woken and writes them to stockfish; a reader thread parses stockfish's output and calls
 * do_move / add_hint_move. Neither is blocked by a running search, so `stop` acts at once.
 */
#define _GNU_SOURCE
#include <ctype.h>
#include <errno.h>
#include <fcntl.h>
#include <pthread.h>
#include <signal.h>
#include <spawn.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>

#define EXPORT __attribute__((visibility("default")))

typedef void (*log_fn)(const char *msg);
typedef int (*command_is_waiting_fn)(void);
typedef char *(*get_command_fn)(void);
typedef void (*do_move_fn)(int move, int score, int key);
typedef void (*add_hint_move_fn)(int move, int score, int depth, int key);

extern char **environ;

static log_fn log_cb;
static command_is_waiting_fn command_is_waiting_cb;
static get_command_fn get_command_cb;
static do_move_fn do_move_cb;
static add_hint_move_fn add_hint_move_cb;

/* ---- shared state (guarded by mu) ---- */
enum { PLAY = 1, HINT = 2 };
#define FIFO_SIZE 16
struct search {
    int kind;
    int key;
    char board[64]; /* position the search starts from, to set the move flags */
};
static pthread_mutex_t mu = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t wake_cond = PTHREAD_COND_INITIALIZER;
static pthread_cond_t idle_cond = PTHREAD_COND_INITIALIZER;
static int wake_flag;
static struct search fifo[FIFO_SIZE];
static int fifo_head, fifo_count;
static int engine_alive;

static int to_engine = -1;   /* stockfish stdin */
static FILE *from_engine;    /* stockfish stdout */

/* ---- command thread state (only the command thread touches these) ---- */
static char cur_board[64];
static int skill_level = 20;     /* from "setoption name Age" */
static int node_cap = 400000;    /* per move, from "setoption name Age" */
static int sent_multipv = -1, sent_skill = -1;

#define HINT_MULTIPV 5
#define HINT_NODES 400000
#define MOVETIME_MS 800

static int verbose; /* $CHESSENGINE_VERBOSE set: log every command and answer too */

static void logf_(const char *fmt, ...)
{
    log_fn f = log_cb;
    if (!f)
        return;
    char buf[1024];
    va_list ap;
    va_start(ap, fmt);
    vsnprintf(buf, sizeof buf, fmt, ap);
    va_end(ap);
    f(buf);
}

/* ---- board tracking, just enough for the flags ---- */

static void board_from_fen(char *b, const char *placement)
{
    int rank = 7, file = 0;
    memset(b, 0, 64);
    for (const char *p = placement; *p && *p != ' '; p++) {
        if (*p == '/') {
            rank--;
            file = 0;
        } else if (*p >= '1' && *p <= '8') {
            file += *p - '0';
        } else {
            if (rank >= 0 && rank < 8 && file < 8)
                b[rank * 8 + file] = *p;
            file++;
        }
    }
}

static int parse_square(const char *s)
{
    if (s[0] < 'a' || s[0] > 'h' || s[1] < '1' || s[1] > '8')
        return -1;
    return (s[1] - '1') * 8 + (s[0] - 'a');
}

static int promo_code(char c)
{
    switch (tolower((unsigned char)c)) {
    case 'n': return 2;
    case 'b': return 3;
    case 'r': return 4;
    case 'q': return 5;
    default: return 0;
    }
}

/* Encodes a UCI move made from position b; returns 0 if it cannot be read. */
static int encode_move(const char *b, const char *m)
{
    if (strlen(m) < 4)
        return 0;
    int from = parse_square(m), to = parse_square(m + 2);
    if (from < 0 || to < 0)
        return 0;
    int move = to | (from << 6);
    int promo = m[4] ? promo_code(m[4]) : 0;
    char piece = b[from];
    int df = (to & 7) - (from & 7);
    if (promo)
        move |= promo << 12;
    else if ((piece == 'K' || piece == 'k') && (df == 2 || df == -2))
        move |= 1 << 16;
    else if ((piece == 'P' || piece == 'p') && df != 0 && b[to] == 0)
        move |= 1 << 15;
    return move;
}

static void apply_move(char *b, const char *m)
{
    if (strlen(m) < 4)
        return;
    int from = parse_square(m), to = parse_square(m + 2);
    if (from < 0 || to < 0)
        return;
    char piece = b[from];
    int df = (to & 7) - (from & 7);
    if ((piece == 'K' || piece == 'k') && (df == 2 || df == -2)) {
        int base = from & ~7;
        int rook_from = df > 0 ? base + 7 : base, rook_to = df > 0 ? base + 5 : base + 3;
        b[rook_to] = b[rook_from];
        b[rook_from] = 0;
    } else if ((piece == 'P' || piece == 'p') && df != 0 && b[to] == 0) {
        b[(from & ~7) | (to & 7)] = 0; /* pawn taken en passant */
    }
    char promo = m[4];
    if (promo && promo_code(promo))
        piece = (piece == 'P') ? (char)toupper((unsigned char)promo) : (char)tolower((unsigned char)promo);
    b[to] = piece;
    b[from] = 0;
}

/* ---- talking to stockfish ---- */

static void send_line(const char *s)
{
    if (to_engine < 0)
        return;
    size_t n = strlen(s);
    char *buf = malloc(n + 2);
    if (!buf)
        return;
    memcpy(buf, s, n);
    buf[n] = '\n';
    size_t off = 0;
    while (off < n + 1) {
        ssize_t w = write(to_engine, buf + off, n + 1 - off);
        if (w < 0) {
            if (errno == EINTR)
                continue;
            logf_("chessengine: write to stockfish failed: %s", strerror(errno));
            break;
        }
        off += (size_t)w;
    }
    free(buf);
    if (verbose)
        logf_("chessengine -> stockfish: %s", s);
}

static void set_option(const char *name, int value, int *sent)
{
    if (*sent == value)
        return;
    char buf[128];
    snprintf(buf, sizeof buf, "setoption name %s value %d", name, value);
    send_line(buf);
    *sent = value;
}

/* Stops a pending search and waits for its bestmove, so commands never overlap a search. */
static void wait_idle(void)
{
    pthread_mutex_lock(&mu);
    if (fifo_count > 0 && engine_alive) {
        pthread_mutex_unlock(&mu);
        send_line("stop");
        pthread_mutex_lock(&mu);
        struct timespec deadline;
        clock_gettime(CLOCK_REALTIME, &deadline);
        deadline.tv_sec += 5;
        while (fifo_count > 0 && engine_alive) {
            if (pthread_cond_timedwait(&idle_cond, &mu, &deadline) == ETIMEDOUT) {
                logf_("chessengine: no bestmove after stop; dropping %d pending search(es)", fifo_count);
                fifo_count = 0;
            }
        }
    }
    pthread_mutex_unlock(&mu);
}

static void handle_position(const char *cmd)
{
    char *copy = strdup(cmd), *save = NULL;
    if (!copy)
        return;
    char *tok = strtok_r(copy, " \t", &save); /* "position" */
    tok = strtok_r(NULL, " \t", &save);
    if (tok && strcmp(tok, "startpos") == 0) {
        board_from_fen(cur_board, "rnbqkbnr/pppppppp/8/8/8/8/PPPPPPPP/RNBQKBNR");
    } else if (tok && strcmp(tok, "fen") == 0) {
        tok = strtok_r(NULL, " \t", &save);
        if (tok)
            board_from_fen(cur_board, tok);
    }
    int in_moves = 0;
    while ((tok = strtok_r(NULL, " \t", &save)) != NULL) {
        if (strcmp(tok, "moves") == 0)
            in_moves = 1;
        else if (in_moves)
            apply_move(cur_board, tok);
    }
    free(copy);
}

static void push_search(int kind, int key)
{
    pthread_mutex_lock(&mu);
    if (fifo_count < FIFO_SIZE) {
        struct search *s = &fifo[(fifo_head + fifo_count) % FIFO_SIZE];
        s->kind = kind;
        s->key = key;
        memcpy(s->board, cur_board, 64);
        fifo_count++;
    }
    pthread_mutex_unlock(&mu);
}

static void handle_go(const char *cmd)
{
    long long gamenodes = -1, nodeinc = -1;
    int key = 0, hint = 0;
    char *copy = strdup(cmd), *save = NULL;
    if (!copy)
        return;
    char *tok = strtok_r(copy, " \t", &save); /* "go" */
    while ((tok = strtok_r(NULL, " \t", &save)) != NULL) {
        char *val;
        if (strcmp(tok, "hint") == 0) {
            hint = 1;
        } else if (strcmp(tok, "key") == 0 && (val = strtok_r(NULL, " \t", &save))) {
            key = (int)strtoll(val, NULL, 10);
        } else if (strcmp(tok, "gamenodes") == 0 && (val = strtok_r(NULL, " \t", &save))) {
            gamenodes = strtoll(val, NULL, 10);
        } else if (strcmp(tok, "nodeinc") == 0 && (val = strtok_r(NULL, " \t", &save))) {
            nodeinc = strtoll(val, NULL, 10);
        }
    }
    free(copy);

    wait_idle();
    pthread_mutex_lock(&mu);
    int alive = engine_alive;
    pthread_mutex_unlock(&mu);
    if (!alive) {
        logf_("chessengine: stockfish is not running; '%s' is not answered", cmd);
        return;
    }

    char buf[128];
    if (hint) {
        set_option("Skill Level", 20, &sent_skill);
        set_option("MultiPV", HINT_MULTIPV, &sent_multipv);
        snprintf(buf, sizeof buf, "go nodes %d movetime %d", HINT_NODES, MOVETIME_MS);
    } else {
        long long nodes = node_cap;
        if (gamenodes > 0 || nodeinc > 0) {
            long long budget = (gamenodes > 0 ? gamenodes / 40 : 0) + (nodeinc > 0 ? nodeinc : 0);
            if (budget < nodes)
                nodes = budget;
        }
        if (nodes < 1)
            nodes = 1;
        set_option("Skill Level", skill_level, &sent_skill);
        set_option("MultiPV", 1, &sent_multipv);
        snprintf(buf, sizeof buf, "go nodes %lld movetime %d", nodes, MOVETIME_MS);
    }
    push_search(hint ? HINT : PLAY, key);
    send_line(buf);
}

static void handle_setoption(const char *cmd)
{
    const char *name = strstr(cmd, "name ");
    const char *value = strstr(cmd, " value ");
    if (!name) {
        send_line(cmd);
        return;
    }
    name += 5;
    size_t name_len = value ? (size_t)(value - name) : strlen(name);
    if (name_len == 10 && strncmp(name, "Randomness", 10) == 0) {
        logf_("chessengine: '%s' dropped (stockfish has no such option)", cmd);
        return;
    }
    if (name_len == 3 && strncmp(name, "Age", 3) == 0) {
        /* Opponent age in months -> strength: Skill Level 0..20 and a node budget per move. */
        int months = value ? atoi(value + 7) : 240;
        int skill = (months - 24) / 8;
        skill = skill < 0 ? 0 : skill > 20 ? 20 : skill;
        skill_level = skill;
        node_cap = 5000 + skill * 20000;
        logf_("chessengine: Age %d months -> Skill Level %d, %d nodes per move", months, skill, node_cap);
        return;
    }
    wait_idle();
    if (name_len == 7 && strncmp(name, "MultiPV", 7) == 0)
        sent_multipv = -1;
    if (name_len == 11 && strncmp(name, "Skill Level", 11) == 0)
        sent_skill = -1;
    send_line(cmd);
}

static void handle_command(const char *cmd)
{
    while (*cmd == ' ' || *cmd == '\t')
        cmd++;
    if (verbose)
        logf_("chessengine <- app: %s", cmd);
    size_t len = strcspn(cmd, " \t");
#define IS(word) (len == strlen(word) && strncmp(cmd, word, len) == 0)
    if (len == 0)
        return;
    if (IS("go"))
        handle_go(cmd);
    else if (IS("setoption"))
        handle_setoption(cmd);
    else if (IS("position")) {
        wait_idle();
        handle_position(cmd);
        send_line(cmd);
    } else if (IS("ucinewgame")) {
        wait_idle();
        send_line(cmd);
    } else
        send_line(cmd); /* uci, stop, isready, quit, ... */
#undef IS
}

static void *command_thread(void *arg)
{
    (void)arg;
    /* A dead stockfish must give EPIPE here, not kill the app. */
    sigset_t set;
    sigemptyset(&set);
    sigaddset(&set, SIGPIPE);
    pthread_sigmask(SIG_BLOCK, &set, NULL);
    for (;;) {
        pthread_mutex_lock(&mu);
        while (!wake_flag)
            pthread_cond_wait(&wake_cond, &mu);
        wake_flag = 0;
        pthread_mutex_unlock(&mu);
        if (!command_is_waiting_cb || !get_command_cb)
            continue;
        while (command_is_waiting_cb()) {
            char *c = get_command_cb();
            if (!c)
                break;
            handle_command(c);
            free(c); /* allocated by the marshaller (malloc on Linux) */
        }
    }
    return NULL;
}

/* ---- reading stockfish ---- */

#define MAX_PV 64
struct pv_line {
    int valid, depth, score;
    char move[8];
};
static struct pv_line lines[MAX_PV + 1]; /* reader thread only; index = multipv */

static int scale_score(int is_mate, int v)
{
    if (is_mate) {
        if (v > 0)
            return 32000 - v;
        if (v < 0)
            return -(32000 + v);
        return -32000;
    }
    return v * 256 / 100;
}

static void parse_info(char *line)
{
    int depth = 0, multipv = 1, score = 0, have_score = 0;
    char *save = NULL, *tok, *move = NULL;
    strtok_r(line, " \t", &save); /* "info" */
    while ((tok = strtok_r(NULL, " \t", &save)) != NULL) {
        char *v;
        if (strcmp(tok, "string") == 0)
            return;
        if (strcmp(tok, "depth") == 0 && (v = strtok_r(NULL, " \t", &save)))
            depth = atoi(v);
        else if (strcmp(tok, "multipv") == 0 && (v = strtok_r(NULL, " \t", &save)))
            multipv = atoi(v);
        else if (strcmp(tok, "score") == 0 && (v = strtok_r(NULL, " \t", &save))) {
            char *n = strtok_r(NULL, " \t", &save);
            if (!n)
                break;
            if (strcmp(v, "cp") == 0) {
                score = scale_score(0, atoi(n));
                have_score = 1;
            } else if (strcmp(v, "mate") == 0) {
                score = scale_score(1, atoi(n));
                have_score = 1;
            }
        } else if (strcmp(tok, "pv") == 0) {
            move = strtok_r(NULL, " \t", &save);
            break;
        }
    }
    if (!have_score || !move || multipv < 1 || multipv > MAX_PV)
        return;
    struct pv_line *l = &lines[multipv];
    l->valid = 1;
    l->depth = depth;
    l->score = score;
    snprintf(l->move, sizeof l->move, "%s", move);
}

static void handle_bestmove(char *line)
{
    char *save = NULL;
    strtok_r(line, " \t", &save);
    char *best = strtok_r(NULL, " \t", &save);
    struct search s;
    int have = 0;
    pthread_mutex_lock(&mu);
    if (fifo_count > 0) {
        s = fifo[fifo_head];
        fifo_head = (fifo_head + 1) % FIFO_SIZE;
        fifo_count--;
        have = 1;
    }
    pthread_cond_broadcast(&idle_cond);
    pthread_mutex_unlock(&mu);

    if (!have) {
        logf_("chessengine: bestmove with no search pending, ignored");
    } else if (!best || strcmp(best, "(none)") == 0) {
        logf_("chessengine: no legal move (key %d), nothing to report", s.key);
    } else if (s.kind == PLAY) {
        int move = encode_move(s.board, best);
        int score = lines[1].valid ? lines[1].score : 0;
        if (verbose)
            logf_("chessengine: do_move %s = %d score %d key %d", best, move, score, s.key);
        if (do_move_cb && move)
            do_move_cb(move, score, s.key);
    } else {
        int sent = 0, best_seen = 0;
        for (int i = 1; i <= MAX_PV; i++) {
            if (!lines[i].valid)
                continue;
            int move = encode_move(s.board, lines[i].move);
            if (!move)
                continue;
            if (strcmp(lines[i].move, best) == 0)
                best_seen = 1;
            if (add_hint_move_cb)
                add_hint_move_cb(move, lines[i].score, lines[i].depth, s.key);
            sent++;
        }
        if (!best_seen) {
            int move = encode_move(s.board, best);
            if (move && add_hint_move_cb) {
                add_hint_move_cb(move, lines[1].valid ? lines[1].score : 0, lines[1].depth, s.key);
                sent++;
            }
        }
        if (verbose)
            logf_("chessengine: %d hint move(s), best %s, key %d", sent, best, s.key);
        if (sent && add_hint_move_cb)
            add_hint_move_cb(0, 0, 0, s.key); /* publishes the batch */
    }
    memset(lines, 0, sizeof lines);
}

static void *reader_thread(void *arg)
{
    (void)arg;
    char buf[8192];
    while (fgets(buf, sizeof buf, from_engine)) {
        buf[strcspn(buf, "\r\n")] = 0;
        if (strncmp(buf, "info", 4) == 0 && (buf[4] == ' ' || buf[4] == 0))
            parse_info(buf);
        else if (strncmp(buf, "bestmove", 8) == 0)
            handle_bestmove(buf);
        else if (verbose && strncmp(buf, "id ", 3) != 0 && strncmp(buf, "option ", 7) != 0 && buf[0])
            logf_("stockfish: %s", buf);
    }
    logf_("chessengine: stockfish has exited");
    pthread_mutex_lock(&mu);
    engine_alive = 0;
    fifo_count = 0;
    pthread_cond_broadcast(&idle_cond);
    pthread_mutex_unlock(&mu);
    return NULL;
}

/* ---- starting ---- */

static char *find_stockfish(void)
{
    const char *env = getenv("CHESSENGINE_STOCKFISH");
    if (env && *env)
        return strdup(env);
    const char *path = getenv("PATH");
    if (path) {
        char *copy = strdup(path), *save = NULL;
        for (char *dir = strtok_r(copy, ":", &save); dir; dir = strtok_r(NULL, ":", &save)) {
            char full[4096];
            snprintf(full, sizeof full, "%s/stockfish", *dir ? dir : ".");
            if (access(full, X_OK) == 0) {
                free(copy);
                return strdup(full);
            }
        }
        free(copy);
    }
    return strdup("/usr/games/stockfish");
}

static int start_engine(void)
{
    int in_pipe[2], out_pipe[2];
    if (pipe2(in_pipe, O_CLOEXEC) != 0)
        return -1;
    if (pipe2(out_pipe, O_CLOEXEC) != 0) {
        close(in_pipe[0]);
        close(in_pipe[1]);
        return -1;
    }
    char *path = find_stockfish();
    posix_spawn_file_actions_t fa;
    posix_spawn_file_actions_init(&fa);
    posix_spawn_file_actions_adddup2(&fa, in_pipe[0], 0);
    posix_spawn_file_actions_adddup2(&fa, out_pipe[1], 1);
    char *argv[] = { path, NULL };
    pid_t pid;
    int rc = posix_spawn(&pid, path, &fa, NULL, argv, environ);
    posix_spawn_file_actions_destroy(&fa);
    close(in_pipe[0]);
    close(out_pipe[1]);
    if (rc != 0) {
        logf_("chessengine: cannot start %s: %s", path, strerror(rc));
        free(path);
        close(in_pipe[1]);
        close(out_pipe[0]);
        return -1;
    }
    logf_("chessengine: started %s (pid %d)", path, (int)pid);
    free(path);
    to_engine = in_pipe[1];
    from_engine = fdopen(out_pipe[0], "r");
    engine_alive = 1;
    return 0;
}

EXPORT void set_debug_log_function(log_fn f)
{
    log_cb = f;
}

EXPORT void init(void)
{
    static int started;
    pthread_mutex_lock(&mu);
    if (started) {
        pthread_mutex_unlock(&mu);
        return;
    }
    started = 1;
    pthread_mutex_unlock(&mu);
    verbose = getenv("CHESSENGINE_VERBOSE") != NULL;

    board_from_fen(cur_board, "rnbqkbnr/pppppppp/8/8/8/8/PPPPPPPP/RNBQKBNR");
    pthread_t t;
    pthread_attr_t attr;
    pthread_attr_init(&attr);
    pthread_attr_setdetachstate(&attr, PTHREAD_CREATE_DETACHED);
    if (start_engine() == 0)
        pthread_create(&t, &attr, reader_thread, NULL);
    pthread_create(&t, &attr, command_thread, NULL);
    pthread_attr_destroy(&attr);
}

EXPORT void xamarin_init(command_is_waiting_fn waiting, get_command_fn get,
                         do_move_fn do_move, add_hint_move_fn add_hint_move)
{
    pthread_mutex_lock(&mu);
    command_is_waiting_cb = waiting;
    get_command_cb = get;
    do_move_cb = do_move;
    add_hint_move_cb = add_hint_move;
    pthread_mutex_unlock(&mu);
}

EXPORT void xamarin_thread_wakeup(void)
{
    pthread_mutex_lock(&mu);
    wake_flag = 1;
    pthread_cond_signal(&wake_cond);
    pthread_mutex_unlock(&mu);
}
