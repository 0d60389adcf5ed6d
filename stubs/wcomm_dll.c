/*
 * 替身 (stand-in): GPRS 网关库 wcomm_dll 的替身，不是真的网关。
 * 没有终端会连上来：启动、停止服务成功，do_read_proc 不交出数据包，在线用户数为 0，
 * 向终端发送数据总是失败。只有 GPRSAgent.cs 调用的函数。
 * 由 src/Charge.csproj 编译为程序目录下的 libwcomm_dll.so。
 */
#include <string.h>

static int running = 0;

static void message(char *mess, const char *text)
{
    if (mess != NULL)
        strcpy(mess, text);
}

int start_net_service(void *hWnd, int wMsg, int nServerPort, char *mess)
{
    running = 1;
    message(mess, "服务已启动");
    return 0;
}

int stop_net_service(char *mess)
{
    running = 0;
    message(mess, "服务已停止");
    return 0;
}

int SetWorkMode(int nWorkMode)
{
    return 0;
}

int SelectProtocol(int nProtocol)
{
    return 0;
}

int do_read_proc(void *recdPtr, char *mess, int reply)
{
    message(mess, running ? "无数据" : "服务未启动");
    return -1;
}

int do_send_user_data(const char *userid, const unsigned char *data, int len, char *mess)
{
    message(mess, "终端不在线");
    return -1;
}

int do_close_one_user(const char *userid, char *mess)
{
    message(mess, "终端不在线");
    return -1;
}

int get_user_at(int index, void *infoPtr)
{
    return -1;
}

unsigned int get_max_user_amount(void)
{
    return 0;
}

unsigned int get_online_user_amount(void)
{
    return 0;
}
