/// <summary>
/// Login result fields. Every property is private, so values can only be set or read inside this
/// class. A code of 0 means verification passed. The other listed codes do not block login unless
/// noted, and 1016 blocks it only together with a subcode from 8001 to 8007.
/// </summary>
public class ZenvalorLoginMode
    {
        public ZenvalorLoginMode() { }

        /// <summary>
        /// 返回码，0表示验证成功，以下错误码除了带特殊说明的以外，都不影响登录
        /// 健康系统错误码：
        /// 1007   src错误（传入登录sdk的src错误）
        /// 1008   sid错误（传入登录sdk的sid错误）
        /// 1010   登录失败
        /// 1011   没有uniqueid信息(身份验证组件没有uniqueid信息时返回）
        /// 1014   时间戳错误（身份验证组件时间戳错误时返回）
        /// 1015   sign错误
        /// 1016   时间戳过期（当 subcode属于8001- 8007时，需要这个错误码才属于不能登录）
        /// </summary>
        private int code { get; set; }
        /// <summary>
        /// 返回码细分
        /// </summary>
        private int subcode { get; set; }

        /// <summary>
        /// 用户状态
        /// 0健康  1未填写资料 2未绑定通行证 3未绑定手机 4绑定信息不健全
        /// </summary>
        private string status { get; set; }

        /// <summary>
        /// 游戏ID
        /// </summary>
        private int aid { get; set; }

        /// <summary>
        /// 用户账号
        /// </summary>
        private string username { get; set; }

        /// <summary>
        /// 游戏积分
        /// </summary>
        private int gamepoint { get; set; }

        /// <summary>
        /// 余额
        /// </summary>
        private int balpoint { get; set; }
        /// <summary>
        /// 序列号（卡密）
        /// </summary>
        private string SN { get; set; }

        private bool type { get; set; }

        /// <summary>
        /// 未完成事件
        /// </summary>
        private int events { get; set; }

        /// <summary>
        /// uid 数量
        /// </summary>
        private int uidcount { get; set; }
        /// <summary>
        /// 新手卡时间
        /// </summary>
        private int newtm { get; set; }

        /// <summary>
        /// VIP等级
        /// </summary>
        private int vipgrade { get; set; }

        private int cardpoint { get; set; }

        private int expire_tm { get; set; }

        private int cardtype { get; set; }

        private string message { get; set; }
        
    }
