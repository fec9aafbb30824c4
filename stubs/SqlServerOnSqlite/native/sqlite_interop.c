/*
 * Stand-in for the native SQLite.Interop library that System.Data.SQLite 1.0.115.5 loads
 * (no package ships it for every CPU): a thin layer over the system's libsqlite3.
 *
 * The managed library imports its entry points under hashed names; trampolines.S maps each
 * hashed name onto the function it names: a libsqlite3 function, or one of the functions below
 * for those that libsqlite3 lacks (the *_interop variants, which also hand back string lengths,
 * and a few others).
 *
 * Every database this library opens gets the SQL function last_rows_affected(), which the
 * Entity Framework provider's INSERT statements call to learn whether a row was written.
 */
#include <sqlite3.h>
#include <stdint.h>
#include <string.h>

static int len8(const char *s) { return s ? (int)strlen(s) : 0; }

static int len16(const void *s)
{
    const uint16_t *p = (const uint16_t *)s;
    int n = 0;
    if (!p) return 0;
    while (p[n]) n++;
    return n * 2;
}

/* Name getters: the pointer libsqlite3 gives, and its length in bytes. */
#define NAME_GETTER(managed, base, lenfn)                                   \
    const void *managed(sqlite3_stmt *stmt, int i, int *len)               \
    {                                                                       \
        const void *p = base(stmt, i);                                      \
        *len = lenfn(p);                                                    \
        return p;                                                           \
    }

NAME_GETTER(sqlite3_bind_parameter_name_interop, sqlite3_bind_parameter_name, len8)
NAME_GETTER(sqlite3_column_database_name_interop, sqlite3_column_database_name, len8)
NAME_GETTER(sqlite3_column_database_name16_interop, sqlite3_column_database_name16, len16)
NAME_GETTER(sqlite3_column_decltype_interop, sqlite3_column_decltype, len8)
NAME_GETTER(sqlite3_column_decltype16_interop, sqlite3_column_decltype16, len16)
NAME_GETTER(sqlite3_column_name_interop, sqlite3_column_name, len8)
NAME_GETTER(sqlite3_column_name16_interop, sqlite3_column_name16, len16)
NAME_GETTER(sqlite3_column_origin_name_interop, sqlite3_column_origin_name, len8)
NAME_GETTER(sqlite3_column_origin_name16_interop, sqlite3_column_origin_name16, len16)
NAME_GETTER(sqlite3_column_table_name_interop, sqlite3_column_table_name, len8)
NAME_GETTER(sqlite3_column_table_name16_interop, sqlite3_column_table_name16, len16)

const void *sqlite3_column_text_interop(sqlite3_stmt *stmt, int i, int *len)
{
    const void *p = sqlite3_column_text(stmt, i);
    *len = sqlite3_column_bytes(stmt, i);
    return p;
}

const void *sqlite3_column_text16_interop(sqlite3_stmt *stmt, int i, int *len)
{
    const void *p = sqlite3_column_text16(stmt, i);
    *len = sqlite3_column_bytes16(stmt, i);
    return p;
}

const void *sqlite3_value_text_interop(sqlite3_value *v, int *len)
{
    const void *p = sqlite3_value_text(v);
    *len = sqlite3_value_bytes(v);
    return p;
}

const void *sqlite3_value_text16_interop(sqlite3_value *v, int *len)
{
    const void *p = sqlite3_value_text16(v);
    *len = sqlite3_value_bytes16(v);
    return p;
}

const char *sqlite3_errmsg_interop(sqlite3 *db, int *len)
{
    const char *p = sqlite3_errmsg(db);
    *len = len8(p);
    return p;
}

int sqlite3_prepare_interop(sqlite3 *db, const char *sql, int nbytes, sqlite3_stmt **stmt,
                            const char **tail, int *nremain)
{
    int rc = sqlite3_prepare_v2(db, sql, nbytes, stmt, tail);
    *nremain = (*tail) ? nbytes - (int)(*tail - sql) : 0;
    if (*nremain < 0) *nremain = 0;
    return rc;
}

int sqlite3_table_column_metadata_interop(sqlite3 *db, const char *dbname, const char *table,
                                          const char *column, const char **datatype,
                                          const char **collseq, int *notnull, int *primarykey,
                                          int *autoinc, int *dtlen, int *cslen)
{
    int rc = sqlite3_table_column_metadata(db, dbname, table, column, datatype, collseq,
                                           notnull, primarykey, autoinc);
    *dtlen = len8(*datatype);
    *cslen = len8(*collseq);
    return rc;
}

int sqlite3_malloc_size_interop(void *p) { return (int)sqlite3_msize(p); }

/* The interop layer's own version is the managed library's version. */
const char *interop_libversion(void) { return "1.0.115.5"; }
const char *interop_sourceid(void) { return sqlite3_sourceid(); }
int interop_compileoption_used(const char *name) { return sqlite3_compileoption_used(name); }
const char *interop_compileoption_get(int n) { return sqlite3_compileoption_get(n); }

static void last_rows_affected(sqlite3_context *ctx, int argc, sqlite3_value **argv)
{
    (void)argc;
    (void)argv;
    sqlite3_result_int(ctx, sqlite3_changes(sqlite3_context_db_handle(ctx)));
}

static int open_common(const char *filename, const char *vfs, int flags, sqlite3 **db)
{
    int rc = sqlite3_open_v2(filename, db, flags, (vfs && *vfs) ? vfs : NULL);
    if (rc == SQLITE_OK)
        rc = sqlite3_create_function(*db, "last_rows_affected", 0, SQLITE_UTF8, NULL,
                                     last_rows_affected, NULL, NULL);
    return rc;
}

int sqlite3_open_interop(const char *filename, const char *vfs, int flags, int extfuncs,
                         sqlite3 **db)
{
    (void)extfuncs;
    return open_common(filename, vfs, flags, db);
}

int sqlite3_open16_interop(const char *filename, const char *vfs, int flags, int extfuncs,
                           sqlite3 **db)
{
    int rc = sqlite3_open_interop(filename, vfs, flags, extfuncs, db);
    if (rc == SQLITE_OK)
        rc = sqlite3_exec(*db, "PRAGMA encoding = 'UTF-16'", NULL, NULL, NULL);
    return rc;
}

int sqlite3_close_interop(sqlite3 *db) { return sqlite3_close_v2(db); }
int sqlite3_finalize_interop(sqlite3_stmt *stmt) { return sqlite3_finalize(stmt); }
int sqlite3_reset_interop(sqlite3_stmt *stmt) { return sqlite3_reset(stmt); }
int sqlite3_backup_finish_interop(sqlite3_backup *b) { return sqlite3_backup_finish(b); }
int sqlite3_blob_close_interop(sqlite3_blob *b) { return sqlite3_blob_close(b); }
int sqlite3_changes_interop(sqlite3 *db) { return sqlite3_changes(db); }

/* The managed callbacks have the shape of sqlite3's own xFunc/xStep/xFinal. */
int sqlite3_create_function_interop(sqlite3 *db, const char *name, int nargs, int flags,
                                    void *user,
                                    void (*func)(sqlite3_context *, int, sqlite3_value **),
                                    void (*step)(sqlite3_context *, int, sqlite3_value **),
                                    void (*final)(sqlite3_context *), int needcollseq)
{
    (void)needcollseq;
    return sqlite3_create_function(db, name, nargs, flags, user, func, step, final);
}

/* Collating-sequence and cursor access reach into the engine's internals, which the system
 * library does not expose: these report that nothing is available. */
const char *sqlite3_context_collseq_interop(sqlite3_context *ctx, int *type, int *enc, int *len)
{
    (void)ctx;
    *type = 0;
    *enc = 0;
    *len = 0;
    return NULL;
}

int sqlite3_context_collcompare_interop(sqlite3_context *ctx, const void *p1, int p1len,
                                        const void *p2, int p2len)
{
    (void)ctx; (void)p1; (void)p1len; (void)p2; (void)p2len;
    return 2; /* not a comparison result: no collation is attached */
}

int sqlite3_cursor_rowid_interop(sqlite3_stmt *stmt, int cursor, sqlite3_int64 *rowid)
{
    (void)stmt; (void)cursor;
    *rowid = 0;
    return SQLITE_ERROR;
}

int sqlite3_table_cursor_interop(sqlite3_stmt *stmt, int db, int rootpage)
{
    (void)stmt; (void)db; (void)rootpage;
    return -1;
}

/* Index column details, read through PRAGMA index_xinfo. */
int sqlite3_index_column_info_interop(sqlite3 *db, const char *catalog, const char *index,
                                      const char *column, int *sortorder, int *onerror,
                                      const char **collation, int *colllen)
{
    static __thread char coll[128];
    sqlite3_stmt *stmt = NULL;
    char *sql = sqlite3_mprintf("PRAGMA \"%w\".index_xinfo(\"%w\")",
                                (catalog && *catalog) ? catalog : "main", index);
    int rc = sqlite3_prepare_v2(db, sql, -1, &stmt, NULL);
    sqlite3_free(sql);
    if (rc != SQLITE_OK) return rc;
    rc = SQLITE_ERROR;
    while (sqlite3_step(stmt) == SQLITE_ROW) {
        const char *name = (const char *)sqlite3_column_text(stmt, 2);
        if (name && sqlite3_stricmp(name, column) == 0) {
            const char *c = (const char *)sqlite3_column_text(stmt, 4);
            *sortorder = sqlite3_column_int(stmt, 3);
            *onerror = 0;
            strncpy(coll, c ? c : "", sizeof coll - 1);
            *collation = coll;
            *colllen = len8(coll);
            rc = SQLITE_OK;
            break;
        }
    }
    sqlite3_finalize(stmt);
    return rc;
}

/* The system library has no encryption: a key cannot be set. */
int sqlite3_key(sqlite3 *db, const void *key, int len)
{
    (void)db; (void)key; (void)len;
    return SQLITE_ERROR;
}

int sqlite3_rekey(sqlite3 *db, const void *key, int len)
{
    (void)db; (void)key; (void)len;
    return SQLITE_ERROR;
}

/* Virtual-table modules written in managed code are not offered. */
void *sqlite3_create_disposable_module(sqlite3 *db, const char *name, void *module,
                                       void *client, void (*destroy)(void *))
{
    (void)db; (void)name; (void)module; (void)client; (void)destroy;
    return NULL;
}

void sqlite3_dispose_module(void *module) { (void)module; }

/* Windows-only entry points; never reached on this platform. */
int sqlite3_win32_set_directory(unsigned long type, void *value)
{
    (void)type; (void)value;
    return SQLITE_ERROR;
}

int sqlite3_win32_reset_heap(void) { return SQLITE_ERROR; }

int sqlite3_win32_compact_heap(unsigned *largest)
{
    *largest = 0;
    return SQLITE_ERROR;
}
