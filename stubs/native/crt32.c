/* Stand-in for the C runtime heap of the native host's 32-bit process. The bridge (001/002) keeps
   addresses in 4-byte slots, so what it allocates (msvcrt's malloc and free, mapped here by
   Enterprise.dll.config) must lie below 2 GiB: zero-filled blocks from one region mapped there,
   with a free list. A pointer this heap did not hand out goes to libc's free. */
#define _GNU_SOURCE
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <sys/mman.h>

#ifndef MAP_FIXED_NOREPLACE
#define MAP_FIXED_NOREPLACE 0x100000
#endif

#define REGION_SIZE (256u << 20)
#define LOW_LIMIT 0x80000000u

typedef struct block {
    size_t size;            /* bytes after the header */
    struct block *next;     /* next free block, while free */
} block;

static char *region, *top;
static block *free_list;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

static int map_region(void)
{
    for (uintptr_t hint = 0x20000000u; hint + REGION_SIZE <= LOW_LIMIT; hint += 0x10000000u) {
        void *p = mmap((void *)hint, REGION_SIZE, PROT_READ | PROT_WRITE,
                       MAP_PRIVATE | MAP_ANONYMOUS | MAP_FIXED_NOREPLACE, -1, 0);
        if (p == MAP_FAILED)
            continue;
        if ((uintptr_t)p + REGION_SIZE <= LOW_LIMIT) {
            region = top = p;
            return 1;
        }
        munmap(p, REGION_SIZE);     /* a kernel that ignores the flag put it elsewhere */
    }
#if defined(__x86_64__) && defined(MAP_32BIT)
    void *p = mmap(NULL, REGION_SIZE, PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS | MAP_32BIT, -1, 0);
    if (p != MAP_FAILED && (uintptr_t)p + REGION_SIZE <= LOW_LIMIT) {
        region = top = p;
        return 1;
    }
#endif
    return 0;
}

void *crt32_malloc(size_t size)
{
    size = (size + 15) & ~(size_t)15;
    block *b = NULL;
    pthread_mutex_lock(&lock);
    if (region || map_region()) {
        for (block **link = &free_list; *link; link = &(*link)->next)
            if ((*link)->size >= size) {
                b = *link;
                *link = b->next;
                break;
            }
        if (!b && (size_t)(region + REGION_SIZE - top) >= sizeof(block) + size) {
            b = (block *)top;
            b->size = size;
            top += sizeof(block) + size;
        }
    }
    pthread_mutex_unlock(&lock);
    if (!b)
        return NULL;
    memset(b + 1, 0, b->size);
    return b + 1;
}

void crt32_free(void *p)
{
    if (!p)
        return;
    if (!region || (char *)p < region || (char *)p >= region + REGION_SIZE) {
        free(p);
        return;
    }
    block *b = (block *)p - 1;
    pthread_mutex_lock(&lock);
    b->next = free_list;
    free_list = b;
    pthread_mutex_unlock(&lock);
}
