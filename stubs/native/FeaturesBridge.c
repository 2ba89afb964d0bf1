/* Stand-in for FeaturesBridge.dll, the native host's callbacks that the bridge (001) calls: window
   message ids registered by name, the state savers and clean-ups the windows call as they close, and
   the dashboard's alert visibility. What the bridge asks is kept in a log the host reads back
   (FeaturesBridgeLog); the alerts the user hid come from the host (FeaturesBridgeSetHiddenAlerts). */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static char log_text[8192];
static char hidden_alerts[2048];
static const char *messages[16];
static int message_count;

static void record(const char *call)
{
    size_t used = strlen(log_text);
    snprintf(log_text + used, sizeof log_text - used, "%s\n", call);
}

/* Like RegisterWindowMessage: one id per name, from 0xC000 on. */
static int register_message(const char *name)
{
    int i;
    for (i = 0; i < message_count; i++)
        if (strcmp(messages[i], name) == 0)
            return 0xC000 + i;
    messages[message_count] = name;
    return 0xC000 + message_count++;
}

const char *FeaturesBridgeLog(void) { return log_text; }

void FeaturesBridgeSetHiddenAlerts(const char *alerts)
{
    snprintf(hidden_alerts, sizeof hidden_alerts, ",%s,", alerts ? alerts : "");
}

int GetDocWindowsHapIdMessage(void) { return register_message("DocWindowsHapId"); }
int GetLeadWindowsHapIdMessage(void) { return register_message("LeadWindowsHapId"); }
int GetWindowsHapIdMessage(void) { return register_message("WindowsHapId"); }
int GetCalendarWindowsHapIdMessage(void) { return register_message("CalendarWindowsHapId"); }
int GetToDoWindowsHapIdMessage(void) { return register_message("ToDoWindowsHapId"); }

int AttachDialogClosedCleanUp(void) { record("AttachDialogClosedCleanUp"); return 0; }
int DocFormClosedCleanUp(void) { record("DocFormClosedCleanUp"); return 0; }
int MiniDocCenterClosedCleanUp(void) { record("MiniDocCenterClosedCleanUp"); return 0; }
void CloseQBForm(void) { record("CloseQBForm"); }
void SaveLeadRPTState(void) { record("SaveLeadRPTState"); }
void ReleaseLock(void) { record("ReleaseLock"); }
void SaveRPTState(void) { record("SaveRPTState"); }
void SaveToDoRPTState(void) { record("SaveToDoRPTState"); }

void SaveQBCalendarState(short viewPreference, short panelPreference)
{
    char call[64];
    snprintf(call, sizeof call, "SaveQBCalendarState %d %d", viewPreference, panelPreference);
    record(call);
}

/* The alert name is an MSVC std::string: its characters inline while the capacity at +20 is below
   16, else at the 32-bit address stored at +0; its length at +16. */
int GetAlertVisibilityInDashboard(const char *alertName)
{
    char name[128], key[132];
    uint32_t length = *(const uint32_t *)(alertName + 16);
    const char *text = *(const uint32_t *)(alertName + 20) >= 16
        ? (const char *)(uintptr_t)*(const uint32_t *)alertName : alertName;
    if (length >= sizeof name)
        length = sizeof name - 1;
    memcpy(name, text, length);
    name[length] = 0;
    snprintf(key, sizeof key, ",%s,", name);
    return strstr(hidden_alerts, key) == NULL;
}
