/*
 * Carries one banner advertisement record as plain properties: ids, category and supplier names in
 * English and Arabic, size, validity window, view count and attached media. Dates and sizes are
 * kept as strings, so nothing here parses or checks them.
 */
using System.Collections.Generic;

namespace CalmeTix.Model
{
    using System;
    [Serializable]
    public class BannerDTO
    {
        public long ADV_ID { get; set; }
        public long COUNT { get; set; }

        public string BANNER_CATCODE { get; set; }
        public string ADV_DESC { get; set; }


        public string BANNER_URL { get; set; }

        public string BANNER_STATUS { get; set; }

        public string CATNAME_EN { get; set; }

        public string CATNAME_AR { get; set; }

        public string WIDTH { get; set; }

        public string HEIGHT { get; set; }

        public string WEIGHT { get; set; }

        public long SUPPLIER_CODE { get; set; }

        public string PROMO_DETAIL_AR { get; set; }

        public string VALID_FROM { get; set; }

        public string VALID_TO { get; set; }
		
		public string BANNER_IMAGE { get; set; }

        public string CREATED_DATE { get; set; }

        public string CREATED_BY { get; set; }

        public string SUPPLIERNAME_EN { get; set; }

        public string SUPPLIERNAME_AR { get; set; }
       
        public int NoofViews { get; set; }

        public string IP_ADDRESS { get; set; }
        public string DATE_TIME { get; set; }
        /// <summary>
        /// Each ImageDTO builds its own full path from its Media_Type, so one list can mix media
        /// kinds; the list stays null until something assigns it.
        /// </summary>
        public List<ImageDTO> ImgList { get; set; }

    }

}
