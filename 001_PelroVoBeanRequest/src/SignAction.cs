/*
 * Describes one signing action within a contract: its type (SEAL, SIGNATURE or TEXT), its order,
 * seals, operators and cross-page stampers. It also has fields for results such as status,
 * completion time, location flag and seal statistics. It has no HTTP logic. Two of its lists have
 * Add helpers that create the list on first use, while stampers and sealIds can only be assigned
 * whole through their properties.
 */
using System;
using System.Collections.Generic;

namespace PelroVo.Bean.Request
{
    public class SignAction
    {
        /**
         * 签署动作Id
         */
        private String id;
        /**
         * 一次签署方式<br>
         * 印鉴章签署：SEAL<br>
         * 手写签名印：SIGNATURE<br>
         * 指定位置文字签名：TEXT
         */
        private String type;
        /**
         * 签署状态
         */
        private String status;
        /**
         * 签署完成时间
         */
        private String complateTime;
        /**
         * 签署方标记人姓名
         */
        private String name;
        /**
         * 签署顺序
         */
        private int? serialNo;
        /**
         * 印章Id
         */
        private String sealId;
        /**
         * 签署方标记操作人（最后操作人）
         */
        private List<User> operators;

        /**
         * 签署方标记骑缝章操作人列表
         */
        private List<Stamper> stampers;
        /**
         * 印章Id列表
         */
        private List<String> sealIds;
        /**
         * 是否有位置
         */
        private bool? hasLocation;
        /**
         * 签章统计信息列表
         */
        private List<SealSigStatisticsInfo> sealActStatisticsInfos;

        /**
         * @param type 一次签署类型
         * @param serialNo 签署顺序
         */
        public SignAction(String type, int? serialNo)
        {
            // Sets only the type and signing order. Every other field stays null until it is set.
            this.type = type;
            this.serialNo = serialNo;
        }

        public SignAction()
        {
            
        }

        /// <summary>
        /// Creates the operator list on first use and returns the list itself, so callers can keep
        /// adding to it. A null user is added as-is.
        /// </summary>
        public List<User> AddOperators(User user)
        {
            if (operators == null)
            {
                operators = new List<User>();
            }
            operators.Add(user);
            return operators;
        }

        public string Id { get => id; set => id = value; }
        public string Type { get => type; set => type = value; }
        public string Name { get => name; set => name = value; }
        public int? SerialNo { get => serialNo; set => serialNo = value; }
        public string SealId { get => sealId; set => sealId = value; }
        public List<User> Operators { get => operators; set => operators = value; }
        public string Status { get => status; set => status = value; }
        public string ComplateTime { get => complateTime; set => complateTime = value; }
        public List<Stamper> Stampers { get => stampers; set => stampers = value; }
        public bool? HasLocation { get => hasLocation; set => hasLocation = value; }
        public List<string> SealIds { get => sealIds; set => sealIds = value; }

        /// <summary>
        /// The property takes its name from the element type, SealSigStatisticsInfo, and not from
        /// the backing field sealActStatisticsInfos. Anything that works through properties sees
        /// the former name.
        /// </summary>
        public List<SealSigStatisticsInfo> SealSigStatisticsInfo { get => sealActStatisticsInfos; set => sealActStatisticsInfos = value; }

        /// <summary>
        /// Works like AddOperators: the list is created lazily and returned directly, with no null
        /// or duplicate check.
        /// </summary>
        public List<SealSigStatisticsInfo> AddSealActStatisticsInfos(SealSigStatisticsInfo info)
        {
            if (sealActStatisticsInfos == null)
            {
                sealActStatisticsInfos = new List<SealSigStatisticsInfo>();
            }
            sealActStatisticsInfos.Add(info);
            return sealActStatisticsInfos;
        }
    }
}
