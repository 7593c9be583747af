/*
 * Carries a supplier's full record: names, country, city and service type in English and Arabic,
 * contact details, location, registration, login fields, media and rating figures.
 * Default_Image_Path is computed on each read from RestService.AssetAddress and Default_Image.
 * Several values appear twice in different shapes, such as Name_EN beside SupplierName_EN and
 * Country beside Country_Code, and nothing here keeps them in step.
 */
using System.Collections.Generic;

namespace CalmeTix.Model
{
    using System;
    [Serializable]
    public class SupplierDTO
    {
        public long Supplier_Code { get; set; }

        public long Count { get; set; }

        public string SupplierName_EN { get; set; }

        public string SupplierName_AR { get; set; }

        public string Country_Code { get; set; }

        public string CountryName_EN { get; set; }

        public string CountryName_AR { get; set; }

        public string City_Code { get; set; }

        public string CityName_EN { get; set; }

        public string CityName_AR { get; set; }

        public string ServiceType_Code { get; set; }

        public string ServiceType_EN { get; set; }

        public string ServiceType_AR { get; set; }

        public string Name_AR { get; set; }

        public string Name_EN { get; set; }

        public string Country { get; set; }

        public string City { get; set; }

        public string Address { get; set; }

        public string Phone { get; set; }

        public string Email { get; set; }

        public string Website { get; set; }

        public long NoofViews { get; set; }

        public string Contact_Person { get; set; }

        public string Mobile { get; set; }

        public string Desc_EN { get; set; }

        public string Default_Image { get; set; }

        public string Default_Image_Path
        { 
            get {
                // Always prefixes, unlike ImageDTO.Img_Path_Full; a null Default_Image yields just
                // the asset address, since string concatenation treats null as empty.
                return RestService.AssetAddress + Default_Image;
            }
        }

        public string Desc_AR { get; set; }

        /// <summary>
        /// Lat and Lng are strings, so numeric use needs parsing first.
        /// </summary>
        public string Lat { get; set; }

        public string Lng { get; set; }

        public string ServiceType { get; set; }

        public string Status { get; set; }

        public string Created_Date { get; set; }

        public string Created_By { get; set; }

        public string Last_Update { get; set; }

        public string Comm_RegNo { get; set; }

        public string Comm_RegExpDate { get; set; }

        public string UserId { get; set; }

        public string Pwd { get; set; }

        public List<ImageDTO> ImgList { get; set; }

        public int RecordCount { get; set; }
        /// <summary>
        /// AverageRating is an int, so a fractional average cannot be held here.
        /// </summary>
        public int AverageRating { get; set; }

        public int RatingCount { get; set; }
    }

}
