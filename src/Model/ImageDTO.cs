/*
 * Describes one media item attached to another entity and builds its full address on demand.
 */
namespace CalmeTix.Model
{
    using System;
    [Serializable]
    public class ImageDTO
    {
        public long Img_Code { get; set; }

        public string Img_Path { get; set; }
        public string Img_Path_Full 
        { 
            get {
                // Only a Media_Type exactly equal to "IMG" gets RestService.AssetAddress prefixed;
                // any other value, null included, returns Img_Path unchanged.
                if (Media_Type == "IMG")
                    return RestService.AssetAddress + Img_Path;
                else
                    return Img_Path;
            }
        }

        public string Entity_Type { get; set; }

        public long Ref_Code { get; set; }
		
		public string is_Default { get; set; }

        public string Created_Date { get; set; }
        
        public string Media_Type { get; set; }
        public string VideoFullDivision { get; set; }
    }
}
