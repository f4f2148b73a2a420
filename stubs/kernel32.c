/* Stand-in for Windows' kernel32.dll: SetThreadExecutionState, which the print loop calls to keep
   the system awake. It keeps the state and returns the previous one. */
#include <stdint.h>

static uint32_t state = 0x80000000;

uint32_t SetThreadExecutionState(uint32_t esFlags)
{
    uint32_t previous = state;
    state = esFlags;
    return previous;
}
