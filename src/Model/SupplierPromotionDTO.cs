/*
 * Carries one supplier promotion: names and details in English and Arabic, old and new prices as
 * strings, validity dates, default image, media list and view and rating counts. PROMO_NAME picks
 * the Arabic or English name from the preferred language, and DEFAULT_IMAGE_PATH prefixes the
 * asset address on each read.
 */
using System.Collections.Generic;

namespace CalmeTix.Model
{
    using System;
    [Serializable]
    public class SupplierPromotionDTO
    {
        public long SUPPLIER_CODE { get; set; }

        public long COUNT { get; set; }

        public long OFFER_ID { get; set; }

        public string PROMO_NAME_EN { get; set; }

        public string PROMO_NAME_AR { get; set; }

        public string PROMO_OLD_PRICE { get; set; }

        public string PROMO_NEW_PRICE { get; set; }
				
		public string PROMO_DETAIL_EN { get; set; }

        public string PROMO_DETAIL_AR { get; set; }

        public string PROMO_VALID_FROM { get; set; }

        public string PROMO_VALID_TO { get; set; }

        public string DEFAULT_IMAGE { get; set; }
        
        public List<ImageDTO> ImgList { get; set; }

        public string SUPPLIERNAME_EN { get; set; }

        public string SUPPLIERNAME_AR { get; set; }

        public int NoofViews { get; set; }

        public int AverageRating { get; set; }

        public int RatingCount { get; set; }
        public string VIDEO_LIST { get; set; } 

        /// <summary>
        /// Read once when the object is constructed, so a later change of preferred language does
        /// not affect existing instances.
        /// </summary>
        readonly string lang = Helper.GetLanguagePreferred();

        public string PROMO_NAME
        {
            get
            {
                // Only the exact value "ar" selects Arabic; any other value, null included, falls
                // back to English.
                if(lang == "ar")
                {
                    return PROMO_NAME_AR;
                }
                else
                {
                    return PROMO_NAME_EN;
                }
            }
        }

        public string DEFAULT_IMAGE_PATH
        {
            get
            {
                return RestService.AssetAddress + DEFAULT_IMAGE;
            }
        }
    }

}
