/*
 * Stand-in for the EasyPOD USB device and its Windows driver EasyPODx64.dll, which can't be had
 * here: one device at index 0, whose VID and PID come in hex from EASYPOD_VID and EASYPOD_PID,
 * and which sends back the bytes it is sent. Built as libEasyPODx64.so, which Mono loads for
 * the class EasyPODx64's DllImport("EasyPODx64.dll").
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#define CANNOT_FINDE_THE_DEVICE_SPECIFIED 0xE0000003u
#define CALL_READ_DATA_TIMEOUT 0xE0000008u

/* Laid out as EasyPODx64.MW_EasyPOD: packed, Handle at byte 16, report sizes at bytes 24-35. */
#pragma pack(push, 1)
typedef struct
{
    uint32_t VID, PID, ReadTimeOut, WriteTimeOut;
    void *Handle;
    uint32_t FeatureReportSize, InputReportSize, OutputReportSize;
} MW_EasyPOD;
#pragma pack(pop)

/* The device's queue of bytes written and not yet read; it outlives a disconnect. */
static uint8_t *queue;
static uint32_t queued;

static int env_is(const char *name, uint32_t value)
{
    const char *text = getenv(name);
    return text != NULL && strtoul(text, NULL, 16) == value;
}

uint32_t ConnectPOD(MW_EasyPOD *pod, int index)
{
    if (index != 0 || !env_is("EASYPOD_VID", pod->VID) || !env_is("EASYPOD_PID", pod->PID))
        return CANNOT_FINDE_THE_DEVICE_SPECIFIED;
    pod->Handle = (void *)1;
    pod->FeatureReportSize = pod->InputReportSize = pod->OutputReportSize = 64;
    return 0;
}

uint32_t DisconnectPOD(MW_EasyPOD *pod)
{
    if (pod->Handle == NULL)
        return CANNOT_FINDE_THE_DEVICE_SPECIFIED;
    pod->Handle = NULL;
    return 0;
}

uint32_t ClearPODBuffer(MW_EasyPOD *pod)
{
    if (pod->Handle == NULL)
        return CANNOT_FINDE_THE_DEVICE_SPECIFIED;
    queued = 0;
    return 0;
}

int WriteData(MW_EasyPOD *pod, const uint8_t *buffer, uint32_t count, uint32_t *written)
{
    if (pod->Handle == NULL)
        return (int)CANNOT_FINDE_THE_DEVICE_SPECIFIED;
    queue = realloc(queue, queued + count);
    memcpy(queue + queued, buffer, count);
    queued += count;
    *written = count;
    return 0;
}

int ReadData(MW_EasyPOD *pod, uint8_t *buffer, uint32_t count, uint32_t *read)
{
    if (pod->Handle == NULL)
        return (int)CANNOT_FINDE_THE_DEVICE_SPECIFIED;
    if (queued == 0)
        return (int)CALL_READ_DATA_TIMEOUT;
    *read = count < queued ? count : queued;
    memcpy(buffer, queue, *read);
    queued -= *read;
    memmove(queue, queue + *read, queued);
    return 0;
}
