/*
 * Mirrors ImageDTO for API exchange, adds separate video path and code fields, and offers no
 * computed path, so no asset address is added here.
 */
namespace CalmeTix.Model
{
    public class ImageDTOApi
    {
        public long Img_Code { get; set; }

        public string Img_Path { get; set; }

        public string Video_Path { get; set; }

        public long Video_Code { get; set; }

        public string Entity_Type { get; set; }

        public long Ref_Code { get; set; }

        public string is_Default { get; set; }

        public string Created_Date { get; set; }

        public string Media_Type { get; set; }
    }
}
