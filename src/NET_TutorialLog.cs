/// <summary>
/// One tutorial-progress log record. It holds device and client facts (address, model, OS, MAC,
/// device id, channel, version, network), the server, account and role, and the tutorial step id
/// with its details. It also records begin time, role levels at start and end, VIP level, time
/// used, a step type and an HResult. All members are auto-properties, so NetUtil's property-based
/// reflection copiers can see them.
/// </summary>
public class NET_TutorialLog
    {
        public string ip { get; set; }

        public string device_model { get; set; }

        public string os_name { get; set; }

        public string os_ver { get; set; }

        public string mac_addr { get; set; }

        public string udid { get; set; }

        public string app_channel { get; set; }

        public string app_ver { get; set; }

        public string network { get; set; }

        ///
        /// 服务器ID
        ///
        public string server { get; set; }

        ///
        /// 用户ID
        ///
        public string account_id { get; set; }

        public string old_accountid { get; set; }

        ///
        /// 角色ID
        ///
        public string role_id { get; set; }

        ///
        /// 角色姓名
        ///
        public string role_name { get; set; }

        ///
        /// 教学步骤
        ///
        public string tutorial_id { get; set; }

        public TutorialLogDetails details { get; set; }

        public long begin_time { get; set; }

        public int begin_role_level { get; set; }

        public int end_role_level { get; set; }

        public int vip_level { get; set; }

        public int use_time { get; set; }

        public int step_type { get; set; }

        public HResult result { get; set; }
    }

    /// <summary>
    /// Nested under details; holds a screen total and a finished-screen count.
    /// </summary>
    public class TutorialLogDetails
    {
        public int total_screens { get; set; }
        public int finish_screens { get; set; }

    }
