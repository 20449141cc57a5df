/// <summary>
/// Static properties hold login result values once per process; the public constructor adds no
/// instance state. DEMO copies mosunsecret into StaticInfo after a successful login GET.
/// </summary>
public class ZenvalorMS
    {
        public ZenvalorMS() { }

        public static int code
        {
            get;
            set;
        }
        public static string Subcode
        {
            get;
            set;
        }
        public static string status
        {
            get;
            set;
        }

        public static int aid
        {
            get;
            set;
        }
        public static string username
        {
            get;
            set;
        }
        public static string sn
        {
            get;
            set;
        }
        public static string events
        {
            get;
            set;
        }
        public static int newtm {
            get;
            set;
        }
        public static string mosunsecret {
            get;
            set;
        }
    }
