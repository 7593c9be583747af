/*
 * Describes one service type by code, Arabic and English names, status and image, all as strings.
 */
namespace CalmeTix.Model
{
    using System;
    [Serializable]
    public class ServiceTypeDTO
    {
        public string Code { get; set; }

        public string Name_AR { get; set; }

        public string Name_EN { get; set; }

        public string Status { get; set; }

        public string Img { get; set; }
    }

}
