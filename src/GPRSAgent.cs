/*
 * Runs a GPRS gateway server through the native wcomm_dll.dll and uses it to write charge amounts
 * to field devices. GPRSServer builds a ManagerDevice, which loads one GPRSDev per row of the Dots
 * table, and then starts the native net service through GPRSAgent on port 5008. Two background
 * threads in GPRSAgent poll the library. One reads packets and turns registrations and user data
 * into notifications that mark the matching GPRSDev online or fill its receive buffer. The other
 * sweeps connected users and closes any that have been silent for two heartbeats.
 * GPRSDev.WriteMoney sends a CRC-protected frame and waits for the reply that the data thread
 * places in its buffer.
 */
using System ;
using System.Collections.Generic ;
using System.Data ;
using System.Text ;
using System.Windows.Forms ;
using System.Threading ;
namespace Charge
{
    /// <summary>
    /// ------------------------------------------------------------------------------
    /// 提供了与GPRS模块交互的功能
    /// 
    /// 当网关(linux运行在网关)接收到来自某GPRS模块的上线/下线指示时,将改变其为专用网关，
    /// 此时所有的接收到的GPRS的数据和发送给GPRS的数据均由WCOMM.dll中的GPRSAgent类进行管理
    /// 
    /// WCOMM.dll中以事件和回调的方式提供了访问GPRSAgent类传递的数据的功能.
    /// ------------------------------------------------------------------------------
    /// </summary>
    internal class GPRSAgent
    {
        // 数据处理线程
        //
        private Thread ThreadData;
        // 设备连接状态监控线程
        //
        private Thread ThreadUser;

        //GPRS数据包接收缓冲区
        //
        private GPRS_DATA_RECORD recdPtr;

        //WCOMM.dll导出方法. 参考WCOMM.H

        [System.Runtime.InteropServices.DllImport("wcomm_dll.dll", EntryPoint = "start_gprs_server")]
        public static extern int start_gprs_server(IntPtr hWnd, int wMsg, int nServerPort, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] StringBuilder mess);
        /// <summary>
        /// Every call here returns an int status, and the code in this class treats 0 as success;
        /// the StringBuilder passed as mess carries the text that StartGPRSServer shows when
        /// starting fails.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("wcomm_dll.dll", EntryPoint = "start_net_service")]
        public static extern int start_net_service(IntPtr hWnd, int wMsg, int nServerPort, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] StringBuilder mess);

        [System.Runtime.InteropServices.DllImport("wcomm_dll.dll", EntryPoint = "stop_gprs_server")]
        public static extern int stop_gprs_server([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] StringBuilder mess);
        [System.Runtime.InteropServices.DllImport("wcomm_dll.dll", EntryPoint = "stop_net_service")]
        public static extern int stop_net_service([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] StringBuilder mess);

        /// <summary>
        /// Fills the record passed by ref; PollDataThread ignores the returned status and acts on
        /// m_data_type alone.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("wcomm_dll.dll", EntryPoint = "do_read_proc")]
        public static extern int do_read_proc(ref GPRS_DATA_RECORD recdPtr, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] StringBuilder mess, bool reply);
        [System.Runtime.InteropServices.DllImport("wcomm_dll.dll", EntryPoint = "do_send_user_data")]
        public static extern int do_send_user_data([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] String userid, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 1024)]byte[] data, int len, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] StringBuilder mess);
        [System.Runtime.InteropServices.DllImport("wcomm_dll.dll", EntryPoint = "do_close_one_user")]
        public static extern int do_close_one_user([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] String userid, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] StringBuilder mess);

        [System.Runtime.InteropServices.DllImport("wcomm_dll.dll", EntryPoint = "get_user_info")]
        public static extern int get_user_info([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] String userid, ref GPRS_USER_INFO infoPtr);
        /// <summary>
        /// PollUserThread walks every index from 0 up to get_max_user_amount() - 1 with this call,
        /// not just the online users.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("wcomm_dll.dll", EntryPoint = "get_user_at")]
        public static extern int get_user_at(int index, ref GPRS_USER_INFO infoPtr);

        [System.Runtime.InteropServices.DllImport("wcomm_dll.dll", EntryPoint = "SetWorkMode")]
        public static extern int SetWorkMode(int nWorkMode);
        [System.Runtime.InteropServices.DllImport("wcomm_dll.dll", EntryPoint = "SelectProtocol")]
        public static extern int SelectProtocol(int nProtocol);
        [System.Runtime.InteropServices.DllImport("wcomm_dll.dll", EntryPoint = "get_max_user_amount")]
        public static extern uint get_max_user_amount();
        [System.Runtime.InteropServices.DllImport("wcomm_dll.dll", EntryPoint = "get_online_user_amount")]
        public static extern uint get_online_user_amount();
        [System.Runtime.InteropServices.DllImport("wcomm_dll.dll", EntryPoint = "GetCurrentIP")]
        public static extern uint GetCurrentIP();
        [System.Runtime.InteropServices.DllImport("wcomm_dll.dll", EntryPoint = "SetCustomIP")]
        public static extern void SetCustomIP(uint ip);

        public const int WM_DTU = 1124;//GPRS通信模块的事件触发消息通知

        /// <summary>
        /// Packet types compared against m_data_type in PollDataThread; only REG_PK and RUU_PK lead
        /// to a notification, and every other value is read and dropped.
        /// </summary>
        internal const int REG_PK = 1;//注册用户; GPRS模块上线
        internal const int RRR_PK = 2;//重复注册用户; GPRS模块上线(已上线)
        internal const int RPG_PK = 3;//对方发送GPRSPING
        internal const int RPW_PK = 4;//对方发送HTTP协议数据,已弃用
        internal const int RUD_PK = 5;//数据过长..
        internal const int RUU_PK = 9;// 用户数据包
        internal const int RSU_PK = 13;//设备确认状态
        internal const int RFD_PK = 11;//收到HTTP数据包,已弃用
        internal const int RDK_PK = 6;//主动断开对方连接 GPRS模块下线
        internal const int RSS_PK = 7;//服务器已启动 
        internal const int RKS_PK = 8;//服务器已关闭 
        internal const int RQP_PK = 10;//发送GPRSPING应答
        /// <summary>
        /// Internal notification kinds stored in GPRSNotify.type; they are a separate numbering
        /// from the packet types, so REG_PK (1) becomes GPRS_NOTIFY_REG_USER (0).
        /// </summary>
        internal const int GPRS_NOTIFY_REG_USER = 0;//用户注册
        internal const int GPRS_NOTIFY_CLOSE_USER = 1;//断开用户
        internal const int GPRS_NOTIFY_DATA = 2;//收到GPRS数据

        /// <summary>
        /// server open port
        /// </summary>
        private static uint m_nPort = 5008;
        /// <summary>
        /// Heartbeat in seconds; PollUserThread closes a user after 2 * 60 = 120 s without an
        /// update and sweeps every 60 * 500 ms = 30 s.
        /// </summary>
        private static byte m_nHeartBeat = 60;

        /// <summary>
        /// Set to 1 after a successful start and to 0 when start_net_service fails; StopGPRSServer
        /// leaves it unchanged.
        /// </summary>
        public int m_GPRSStat = 0;
        /// <summary>
        /// Each event gates one poll thread; StRxThread sets both once, and each thread sets its
        /// own event again at the end of every pass to trigger the next pass.
        /// </summary>
        public AutoResetEvent m_AutoEvent = new AutoResetEvent(false);
        public AutoResetEvent m_userEvent = new AutoResetEvent(false);
        public string strServerIP = "";

        /// <summary>
        /// 启动网络服务
        /// </summary>
        /// <param name="strIP">本地IP,如为空,则将被赋值为当前网络设备的IP</param>
        public unsafe void StartGPRSServer(String strIP)
        {
            strServerIP = strIP;

            // Capacity of 256 characters for the text the native start call writes back.
            StringBuilder strMsg = new StringBuilder("", 256);
            try
            {
                SetWorkMode(1);//1为自动连接模式
                SelectProtocol(1);
                // No window handle or message id is given, so nothing is posted to a window;
                // packets are fetched by the polling threads instead.
                int nRet = start_net_service(IntPtr.Zero, 0, (int)m_nPort, strMsg);
                if (nRet != 0)
                {
                    // On failure the poll threads are not started, and the message box blocks the
                    // calling thread until it is dismissed.
                    m_GPRSStat = 0;
                    MessageBox.Show(strMsg.ToString(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                m_GPRSStat = 1;
                StRxThread();
            }
            catch (Exception e)
            {
                // Any exception from the native calls ends here, including DllNotFoundException
                // when wcomm_dll.dll cannot be loaded; the threads are then not started.
                MessageBox.Show(e.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 停止网络服务
        /// </summary>
        public void StopGPRSServer()
        {
            StringBuilder strMsg = new StringBuilder("", 256);
            try
            {
                // The stop status is ignored, so the threads are aborted whether or not the
                // service stopped.
                stop_net_service(strMsg);
                TiRxThread();
            }
            catch (DataException)
            {

            }
        }
        /// <summary>
        /// 停止数据处理线程
        /// </summary>
        public void TiRxThread()
        {
            // Abort raises ThreadAbortException inside each poll thread, which is the only way
            // their endless loops end.
            if (ThreadData != null) { ThreadData.Abort(); }
            if (ThreadUser != null) { ThreadUser.Abort(); }
        }

        /// <summary>
        /// 启动数据处理线程
        /// </summary>
        public void StRxThread()
        {
            // Threads are started before the events are set; their 500 ms wait timeouts just
            // repeat until the set arrives, so this order loses nothing.
            ThreadData = new Thread(PollDataThread);
            ThreadData.Start();
            ThreadUser = new Thread(PollUserThread);
            ThreadUser.Start();
            m_AutoEvent.Set();
            m_userEvent.Set();
        }

        /// <summary>
        /// 接收数据包
        /// </summary>
        private void PollDataThread()
        {
            uint nUserCount = 0;

            GPRSNotify recv_system_message = new GPRSNotify();
            while (true)
            {
                // On timeout WaitOne returns false and the loop waits again, so nothing runs until
                // the event is set.
                if (m_AutoEvent.WaitOne(500, true))
                {
                    m_AutoEvent.Reset();
                    //读取数据包类型
                    recdPtr = new GPRS_DATA_RECORD();

                    StringBuilder mess = new StringBuilder(100);
                    // Passing true asks the library to reply to the packet it reads.
                    do_read_proc(ref recdPtr, mess, true);
                    switch (recdPtr.m_data_type)
                    {
                        // Only REG_PK marks a device online; RRR_PK, a repeated registration,
                        // falls through the switch untouched.
                        case REG_PK:
                            //GPRS模块上线
                            #region GPRS模块上线
                            nUserCount = get_online_user_amount();
                            // Every registration is passed on, even one that leaves the online
                            // count the same, as when another station dropped out meanwhile.
                            _user_amount = nUserCount;//有用户上线，数据表中数据正确性决定设备是否成功向数据表更新。
                            recv_system_message = new GPRSNotify();
                            recv_system_message.port = m_nPort;
                            recv_system_message.userid = recdPtr.m_userid;
                            recv_system_message.type = GPRS_NOTIFY_REG_USER;
                            ProcessGprsMsg(recv_system_message);
                            #endregion
                            break;

                        // The whole record travels in tDataRecord so ProcessGprsMsg can hand its
                        // m_data_buf and m_data_len to the device.
                        case RUU_PK://接收到数据
                            recv_system_message = new GPRSNotify();
                            recv_system_message.port = m_nPort;
                            recv_system_message.userid = recdPtr.m_userid;
                            recv_system_message.type = GPRS_NOTIFY_DATA;
                            recv_system_message.tDataRecord = recdPtr;
                            ProcessGprsMsg(recv_system_message);
                            break;
                        // These types, and type 12, which has no named constant here, are read and
                        // ignored.
                        case RQP_PK:
                            break;

                        case RFD_PK:
                            break;

                        case 12:
                            break;

                        case RSU_PK:
                            break;
                    }

                    // After each packet the thread pauses 100 ms and then sets its own event, so
                    // it reads about ten packets a second for as long as it runs.
                    Thread.Sleep(100);
                    m_AutoEvent.Set();
                }
            }
        }

        /// <summary>
        /// 监控终端的连接状态,为防止网络异常而导致异常关闭的情况 
        /// 称为处于僵尸状态,此时离线终端已无法通过关闭连接的方式而改变状态
        /// 
        /// 当某终端处于在线状态且在一定的时间内无GPRSping包接收(1Dtu==60S),
        /// 则将其强制关闭连接,关闭连接将迫使终端销毁连接,通知服务器关闭连接
        /// </summary>
        private void PollUserThread()
        {
            GPRS_USER_INFO UserInfo;
            // One record is reused for every slot of the sweep.
            UserInfo = new GPRS_USER_INFO();
            while (true)
            {
                if (m_userEvent.WaitOne(500, true))
                {
                    m_userEvent.Reset();
                    // Read again on every pass, so a change in capacity shows up on the next
                    // sweep.
                    int dwMaxUser = (int)get_max_user_amount();
                    for (int i = 0; i < dwMaxUser; i++)
                    {
                        // Cleared before each call so the status left over from the previous slot
                        // is never read as this slot's status.
                        UserInfo.m_status = 0;
                        get_user_at(i, ref UserInfo);
                        if (UserInfo.m_status == 1)
                        {
                            DateTime curDT = DateTime.Now;
                            DateTime statDT;
                            // The four update-time bytes are read as seconds counted from
                            // 1970-01-01 08:00 in local time, which matches Unix time when the
                            // machine's clock is set to UTC+8.
                            uint t = CDTVar.Byte2U32(UserInfo.m_update_time, 0);
                            statDT = new DateTime(1970, 1, 1, 8, 0, 0);
                            statDT = statDT.AddSeconds(t);
                            TimeSpan span_DT = curDT - statDT;
                            // With the 60 s heartbeat, a user last updated 125 s ago is closed
                            // (125 >= 120), while one at 119 s is kept.
                            if (span_DT.TotalSeconds >= 2 * m_nHeartBeat)
                            {
                                // Closes the link in the library first, then raises the same close
                                // notification a device would get, so the matching GPRSDev goes
                                // offline.
                                do_close_one_user(UserInfo.m_userid.ToString(), null);
                                GPRSNotify recv_system_message = new GPRSNotify();
                                recv_system_message.port = m_nPort;
                                recv_system_message.userid = UserInfo.m_userid;
                                recv_system_message.type = GPRS_NOTIFY_CLOSE_USER;
                                ProcessGprsMsg(recv_system_message);
                                // _user_amount is a uint, so decrementing it at 0 would wrap to
                                // 4294967295; the check keeps it at zero.
                                if (_user_amount > 0)
                                {
                                    _user_amount--;
                                }
                            }
                        }
                    }
                    // 60 * 500 ms makes a 30 s pause between sweeps, so a silent user is closed
                    // between 120 s and about 150 s after its last update.
                    Thread.Sleep(m_nHeartBeat * 500);
                    m_userEvent.Set();
                }
            }
        }
        /// <summary>
        /// 发送用户数据
        /// </summary>
        /// <param name="userid">目标GPRSID(Dtu215设备编号</param>
        /// <param name="data">待发送的数据</param>
        /// <param name="len">数据长度</param>
        /// <returns></returns>
        public static bool SendUserData(String userid, byte[] data, int len)
        {
            // Passes null for the message buffer; only a native status of 0 counts as sent, and
            // WriteMoney retries on false.
            int nRet = do_send_user_data(userid, data, len, null);
            if (nRet == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 网关存在设备上线/断开通讯等指示
        /// 
        /// 请参见WCOMM.dll类库说明文档, dll本身已经提供了异常断开通讯链路的终端设备销毁功能
        /// </summary>
        /// <param name="gprsNotify"></param>
        private void ProcessGprsMsg(GPRSNotify gprsNotify)
        {
            // A notification whose userid matches no GPRSDev.m_strGPRSID is dropped without any
            // effect.
            switch (gprsNotify.type)
            {
                case GPRS_NOTIFY_REG_USER:       //GPRS_USER_REG 通知用户注册  ---- 设备上线

                    string.Format("{0}:{1} 上线\r\n",
                        gprsNotify.port.ToString(),
                        gprsNotify.userid);
                    // The userid is matched as a string against the IDs loaded from the Dots
                    // table, or against the ID last set by WriteMoney.
                    GPRSDev curDev = FindDevice(gprsNotify.userid.ToString());
                    if (curDev != null)
                        curDev.SetOnline(true);

                    break;
                case GPRS_NOTIFY_CLOSE_USER:
                    string.Format("{0}:{1} 下线\r\n",
                        gprsNotify.port.ToString(),
                        gprsNotify.userid);
                    curDev = FindDevice(gprsNotify.userid.ToString());
                    if (curDev != null)
                        curDev.SetOnline(false);
                    break;
                case GPRS_NOTIFY_DATA:       //GPRS_USER_DATA   通知收到用户数据  ---- 收到数据
                    string.Format("{0}:{1} 收到数据\r\n",
                                  gprsNotify.port.ToString(),
                                  gprsNotify.userid);
                    // Hands the received bytes to the device, where a waiting WriteMoney call
                    // picks them up.
                    curDev = FindDevice(gprsNotify.userid.ToString());
                    if (curDev != null)
                        curDev.SetReceiveBuf(gprsNotify.tDataRecord.m_data_buf,
                           gprsNotify.tDataRecord.m_data_len);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Linear search that returns the first device whose m_strGPRSID equals strID, or null if
        /// none does; GPRSServer.managerDev must already be set, as StartGPRSServerEx_O does before
        /// the threads start.
        /// </summary>
        public static GPRSDev FindDevice(String strID)
        {
            GPRSDev retDev = null;
            foreach (GPRSDev tPtr in GPRSServer.managerDev.lGPRSDevList)
            {
                if (tPtr.m_strGPRSID == strID)
                {
                    retDev = tPtr;
                    break;
                }
            }
            return retDev;
        }

	    /// <summary>
	    /// Written by both poll threads: set from the library's online count on each registration
	    /// and lowered on each timeout close.
	    /// </summary>
	    private uint _user_amount;
        public delegate void LoginEventHandler(GprsEventArgs e);
        public delegate void ReceiveDataEventHandler(GprsEventArgs e);
    }

    /// <summary>
    /// 定义GPRS设备的最小单位
    /// </summary>
    internal class GPRSDev
    {
        /// <summary>
        /// receive buffer maximum length
        /// </summary>
        public static ushort MAX_RECEIVE_LEN = 1024;
        /// <summary>
        /// Number of send attempts WriteMoney makes before it gives up.
        /// </summary>
        public static int GPRS_READ_ERRCNT = 2;
        /// <summary>
        /// Sized from MAX_RECEIVE_LEN when the device is created; SetReceiveBuf never copies more
        /// than that.
        /// </summary>
        private byte[] m_ReceiveBuf = new byte[MAX_RECEIVE_LEN];
        public int m_nStatID;
        public string m_strStatName;
        public string m_strGPRSID;
        public byte m_nDevAddr;
        /// <summary>
        /// Set only through SetOnline, from poll-thread notifications; a new device starts offline
        /// until its module registers.
        /// </summary>
        public bool m_bOnline;
        public int m_nStatus = 0;
        /// <summary>
        /// Written by SetReceiveBuf on the data thread and read by WriteMoney on the caller's
        /// thread; clearing the flag before each send is how WriteMoney tells a new reply from an
        /// old one.
        /// </summary>
        private ushort m_nReceiveLen;
        private bool m_bReceiveFlag;

        /// <summary>
        /// 写卡
        /// </summary>
        /// <param name="card">身份证</param>
        /// <param name="id">对应木板那方的缴费号</param>
        /// <param name="tm">通过订单id查出来的精确到天的时间</param>
        /// <param name="strGPRS">通过订单id查出来的gprs编号</param>
        /// <param name="money">通过订单id查出来的电量加了小数点的形式</param>
        /// <returns></returns>
        public bool WriteMoney(uint card, uint id, DateTime tm, String strGPRS,
            decimal money)
        {
            // The 22-byte frame is address, 0x68, 0x03 and payload length 16, then the 16-byte
            // payload at 4..19, then a CRC over bytes 0..19 at 20..21.
            byte[] sdt = new byte[22];
            byte[] buf = new byte[16];
            byte[] cmdbuf = new byte[MAX_RECEIVE_LEN];
            byte crch, crcl;
            bool blRet = false;

            sdt[0] = this.m_nDevAddr;
            sdt[1] = 0x68;
            sdt[2] = 0x03;
            sdt[3] = 16;

            // Payload layout: card at 0..3, two bytes of id at 4..5, seconds since 1970 at 6..9,
            // money in hundredths at 10..13 (12.34 becomes 1234), and a CRC of bytes 0..13 at
            // 14..15.
            Array.Copy(CDTVar.Value2Byte_N(card), 0, buf, 0, 4);
            Array.Copy(CDTVar.Value2Byte_N(id), 0, buf, 4, 2);

            // DateTime.Parse reads this string with the current culture, and "01/01/1970" gives
            // the same date whether day or month comes first.
            DateTime dt0 = DateTime.Parse("01/01/1970");
            TimeSpan tsp = tm - dt0;
            Array.Copy(CDTVar.Value2Byte_N((int)tsp.TotalSeconds), 0, buf, 6, 4);
            Array.Copy(CDTVar.Value2Byte_N((int)(money * 100)), 0, buf, 10, 4);

            // DoCRC16 covers only the first 14 payload bytes, which are filled by this point.
            Array.Copy(CDTVar.Value2Byte_N(ICDes.DoCRC16(buf)), 0, buf, 14, 2);


            Array.Copy(buf, 0, sdt, 4, 16);

            CDTMisc.CalCrc(sdt, 20, out crch, out crcl);
            sdt[20] = crch;
            sdt[21] = crcl;

            int nTime = 0;
            // Overwrites the ID loaded from the database, so FindDevice matches this device by
            // strGPRS from now on.
            m_strGPRSID = strGPRS;
            // When the device is offline nothing is sent and the result is false.
            if (m_bOnline)
            {
                for (int i = 0; i < GPRS_READ_ERRCNT; i++)
                {
                    nTime = 0;
                    // Cleared before each send so a reply left over from an earlier exchange is
                    // not taken as the answer.
                    m_bReceiveFlag = false;
                    if (GPRSAgent.SendUserData(m_strGPRSID, sdt, 22))
                    {
                        do
                        {
                            // A reply shorter than 5 bytes is treated as no reply, and the wait
                            // goes on.
                            if (m_bReceiveFlag && m_nReceiveLen >= 5)
                            {
                                Array.Copy(m_ReceiveBuf, cmdbuf, m_nReceiveLen);
                                // The CRC covers every byte except the last two, which must hold
                                // crch and then crcl.
                                CDTMisc.CalCrc(cmdbuf, m_nReceiveLen - 2, out crch, out crcl);
                                if (cmdbuf[0] == this.m_nDevAddr)
                                {
                                    if (cmdbuf[m_nReceiveLen - 2] == crch
                                        && cmdbuf[m_nReceiveLen - 1] == crcl)
                                    {
                                        // Only address match, valid CRC, 0x68 and status byte 0x00
                                        // count as success; any other reply ends this attempt as a
                                        // failure.
                                        if (cmdbuf[1] == 0x68
                                            && cmdbuf[2] == 0x00)
                                        {
                                            blRet = true;
                                            break;
                                        }
                                        else
                                        {
                                            blRet = false;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        blRet = false;
                                        break;
                                    }
                                }
                                else
                                {
                                    blRet = false;
                                    break;
                                }
                            }
                            else
                            {
                                // nTime counts one-second waits from 0, and the loop ends once it
                                // passes 10, so an attempt with no reply waits about 11 s.
                                nTime++;
                                Thread.Sleep(1000);
                            }

                        } while (nTime <= 10);//10s timeout
                        m_nStatus = 0;
                    }
                    else
                    {
                        m_nStatus = 0;
                    }
                    if (blRet) break;
                    // One second between attempts; with two silent attempts the call takes about
                    // 24 s before it returns false.
                    Thread.Sleep(1000);
                }
            }
            return blRet;
        }

        /// <summary>
        /// set device connected status by lGPRSDevList
        /// </summary>
        /// <param name="bFlag"></param>
        public void SetOnline(bool bFlag)
        {
            m_bOnline = bFlag;
        }

        /// <summary>
        /// set receive buffer
        /// </summary>
        /// <param name="buf"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        public int SetReceiveBuf(byte[] buf, ushort len)
        {
            ushort len2 = 0;
            m_bReceiveFlag = true;
            // Clamps the length to the buffer size and then to the source length: len 1500 gives
            // 1024, and len 300 with a 200-byte buf gives 200.
            len2 = (len < MAX_RECEIVE_LEN) ? len : MAX_RECEIVE_LEN;
            if (buf == null)
            {
                len2 = 0;
            }
            else if (len2 > buf.Length)
            {
                len2 = (ushort)buf.Length;
            }
            m_nReceiveLen = len2;
            Array.Copy(buf, m_ReceiveBuf, len2);
            return len2;
        }
    }

    internal class GPRSServer
    {
        /// <summary>
        /// Created when the type is first used, so one agent and its pair of threads serve the
        /// whole program.
        /// </summary>
        public static GPRSAgent gprsAgent = new GPRSAgent();
        public static ManagerDevice managerDev = null;
        public static void StartGPRSServerEx_O(String ip)
        {
            // The device list is loaded only on the first start; later restarts keep the same list
            // unless ResetSystem reloads it.
            if (managerDev == null)
            {
                managerDev = new ManagerDevice();
            }
            gprsAgent.StartGPRSServer(ip);
        }
        public static void StopGPRSServer_O()
        {
            gprsAgent.StopGPRSServer();
        }
    }

    public class ICDes
    {
        /// <summary>
        /// Computes the CRC over bytes 0..13 only, so strbuf must hold at least 14 bytes; crch goes
        /// into byte 0 of the ushort, and which half of the value that is depends on
        /// BitConverter.IsLittleEndian.
        /// </summary>
        public static ushort DoCRC16(byte[] strbuf)
        {
            byte[] bt_crc = new byte[2];
            byte crch, crcl;
            CDTMisc.CalCrc(strbuf, 14, out crch, out crcl);
            bt_crc[0] = crch;
            bt_crc[1] = crcl;
            return BitConverter.ToUInt16(bt_crc, 0);
        }
        /// <summary>
        /// 通过对比计算产生的CRC16和最后两位传入的相等，从而判断接受数据的正确性。
        /// </summary>
        /// <param name="strBuf">传入20字节数据</param>
        /// <returns></returns>
        public static bool CheckCRC16(byte[] strBuf)
        {
            byte crch, crcl;
            bool tRes = false;
            CDTMisc.CalCrc(strBuf, 14, out crch, out crcl);//当前接受数据的检测
            // Expects crcl at index 14 and crch at index 15, so the buffer needs at least 16
            // bytes.
            if (crcl == strBuf[14] && crch == strBuf[15])
            {
                tRes = true;
            }
            return tRes;
        }
    }

    internal class ManagerDevice
    {
        /// <summary>
        /// Searched by FindDevice from the poll threads; its contents change only in the
        /// constructor and in ResetSystem.
        /// </summary>
        public List<GPRSDev> lGPRSDevList = new List<GPRSDev>();
        public ManagerDevice()
        {
            CreateDevList();
    }

            /// <summary>
            /// Rebuilds every GPRSDev from the table, so online state and any ID set by WriteMoney
            /// go back to their defaults until the devices register again.
            /// </summary>
            public void ResetSystem()
        {
            lGPRSDevList.Clear();
            CreateDevList();
        }

        private void CreateDevList()
        {
            // Each row of Dots becomes one device in the order the query returns the rows.
            String strSET = @"SELECT * from Dots";
            foreach (DataRow chgStatTable in StartSql_O.glSqlManager_O.DataAdapter(strSET).Rows)
            {
                GPRSDev chgStat = new GPRSDev();
                // Convert throws on a DBNull DotID or DevAddr, and ToByte also throws
                // OverflowException for a DevAddr above 255, which stops the whole load.
                chgStat.m_nStatID = Convert.ToInt32(chgStatTable["DotID"]);
                chgStat.m_strStatName = chgStatTable["DotName"].ToString();
                chgStat.m_strGPRSID = chgStatTable["GPRSID"].ToString();
                chgStat.m_nDevAddr = Convert.ToByte(chgStatTable["DevAddr"]);
                lGPRSDevList.Add(chgStat);
            }
        }
    }

}
