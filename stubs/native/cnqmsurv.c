/* Stand-in for the usage survey log library (CNQMSURV.dll): keeps the marks and writes them to a local file on commit. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>

typedef struct {
    uint32_t category, subnode, item, count;
    uint16_t value;
    int has_value;
} mark;

typedef struct {
    mark *marks;
    size_t used, size;
} survey_log;

/* The file the marks are written to: $QM_SURVEY_LOG, else survey.log in the working folder. */
static const char *log_path(void)
{
    const char *path = getenv("QM_SURVEY_LOG");
    return path ? path : "survey.log";
}

static mark *find_mark(survey_log *log, uint32_t category, uint32_t subnode, uint32_t item)
{
    for (size_t i = 0; i < log->used; i++) {
        mark *m = &log->marks[i];
        if (m->category == category && m->subnode == subnode && m->item == item)
            return m;
    }
    if (log->used == log->size) {
        size_t size = log->size ? log->size * 2 : 16;
        mark *marks = realloc(log->marks, size * sizeof(mark));
        if (!marks)
            return NULL;
        log->marks = marks;
        log->size = size;
    }
    mark *m = &log->marks[log->used++];
    *m = (mark){ category, subnode, item, 0, 0, 0 };
    return m;
}

void SurveyLogAddData(survey_log *log, uint32_t category, uint32_t subnode, uint32_t item, uint16_t value, int set)
{
    mark *m = log ? find_mark(log, category, subnode, item) : NULL;
    if (!m)
        return;
    if (set) {
        m->value = value;
        m->has_value = 1;
    } else if (m->count <= UINT16_MAX - value) {
        m->count += value;
    } else {
        m->count = UINT16_MAX;
    }
}

/* A log that opens the existing store goes on from the marks already written. */
survey_log *SurveyLogOpen(int create)
{
    survey_log *log = calloc(1, sizeof(survey_log));
    FILE *file = (!log || create) ? NULL : fopen(log_path(), "r");
    if (file) {
        unsigned category, subnode, item, count, value, has_value;
        while (fscanf(file, "%u %u %u %u %u %u", &category, &subnode, &item, &count, &has_value, &value) == 6) {
            mark *m = find_mark(log, category, subnode, item);
            if (m) {
                m->count = count;
                m->has_value = (int)has_value;
                m->value = (uint16_t)value;
            }
        }
        fclose(file);
    }
    return log;
}

/* One line a mark: category, sub node, item, count, whether a value is set, the value. */
int SurveyLogCommit(survey_log *log)
{
    FILE *file = log ? fopen(log_path(), "w") : NULL;
    if (!file)
        return 0;
    for (size_t i = 0; i < log->used; i++) {
        mark *m = &log->marks[i];
        fprintf(file, "%u %u %u %u %u %u\n", m->category, m->subnode, m->item, m->count, m->has_value, m->value);
    }
    return fclose(file) == 0;
}

void SurveyLogClose(survey_log *log)
{
    if (log) {
        free(log->marks);
        free(log);
    }
}
