/* Stand-in for the OLE automation string and variant functions the bridge (001) calls: BSTRs (a
   4-byte byte length before the characters, two zero bytes after them, from the 32-bit process's
   heap of crt32.c) and VARIANT copies. */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

void *crt32_malloc(size_t size);
void crt32_free(void *p);

typedef uint16_t OLECHAR;
typedef OLECHAR *BSTR;

enum { VT_EMPTY = 0, VT_BSTR = 8 };

typedef struct {
    uint16_t vt;
    uint16_t reserved[3];
    union { BSTR bstrVal; int64_t llVal; void *byref[2]; };
} VARIANT;

BSTR SysAllocStringByteLen(const char *psz, uint32_t len)
{
    char *block = crt32_malloc(sizeof(uint32_t) + len + 2);
    if (!block)
        return NULL;
    *(uint32_t *)block = len;
    if (psz)
        memcpy(block + sizeof(uint32_t), psz, len);
    block[sizeof(uint32_t) + len] = block[sizeof(uint32_t) + len + 1] = 0;
    return (BSTR)(block + sizeof(uint32_t));
}

BSTR SysAllocString(const OLECHAR *psz)
{
    uint32_t chars = 0;
    if (!psz)
        return NULL;
    while (psz[chars])
        chars++;
    return SysAllocStringByteLen((const char *)psz, chars * sizeof(OLECHAR));
}

uint32_t SysStringByteLen(BSTR bstr)
{
    return bstr ? *((uint32_t *)bstr - 1) : 0;
}

void SysFreeString(BSTR bstr)
{
    if (bstr)
        crt32_free((uint32_t *)bstr - 1);
}

/* Frees what the destination held, then copies the source; a BSTR is copied, not shared. */
int32_t VariantCopy(VARIANT *dest, const VARIANT *src)
{
    if (dest->vt == VT_BSTR)
        SysFreeString(dest->bstrVal);
    *dest = *src;
    if (src->vt == VT_BSTR && src->bstrVal) {
        dest->bstrVal = SysAllocStringByteLen((const char *)src->bstrVal, SysStringByteLen(src->bstrVal));
        if (!dest->bstrVal) {
            dest->vt = VT_EMPTY;
            return (int32_t)0x8007000E; /* E_OUTOFMEMORY */
        }
    }
    return 0;
}
