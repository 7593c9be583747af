/*
 * Carries one promotion message with its type, status, creation and sending details, and the
 * owning supplier's code and names in English and Arabic. All dates are strings and the class is
 * Serializable.
 */
namespace CalmeTix.Model
{
    using System;
    [Serializable]
    public class PromotionMsgDTO
    {
        public long MSG_ID { get; set; }

        public string MSG_TYPE { get; set; }

        public string MSG { get; set; }

        public string STATUS { get; set; }

        public string CREATED_DATE { get; set; }
				
		public string CREATED_BY { get; set; }

        public string SENT_BY { get; set; }

        public string SENT_DATE { get; set; }

        public long SUPPLIER_CODE { get; set; }

        public string SUPPLIERNAME_EN { get; set; }

        public string SUPPLIERNAME_AR { get; set; }
    }

}
