/*
 * Defines data-transfer types for companies, packages, Kawader records, suppliers, ratings,
 * reviews, news, documents and users, plus small lookup types that render themselves through
 * ToString. Many types carry paired English and Arabic fields. Those with a private lang field
 * call Helper.GetLanguagePreferred() once, when the object is built, and their getters or ToString
 * use that value to pick one side. Path properties prepend RestService.AssetAddress to a stored
 * file name. Types nest through lists such as ImgList, SpecList, PackageList and the three filter
 * lists.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
namespace CalmeTix.Model
{
    /// <summary>
    /// Keeps the English and Arabic names side by side with no getter that chooses between them, so
    /// any caller showing a name has to pick the language field itself.
    /// </summary>
    [Serializable]
    public class HajjCompanyDTO
    {
        public Int64 HajjComp_Code { get; set; }
        public Int64 Count { get; set; }
        public String CompanyName_EN { get; set; }
        public String CompanyName_AR { get; set; }
        public String Country_Code { get; set; }
        public String CountryName_EN { get; set; }
        public String CountryName_AR { get; set; }
        public String City_Code { get; set; }
        public String CityName_EN { get; set; }
        public String CityName_AR { get; set; }
        public String Comp_Type { get; set; }
        public String Comp_Type_EN { get; set; }
        public String Comp_Type_AR { get; set; }

        public String Country { get; set; }
        public String City { get; set; }
        public String Address { get; set; }
        public String Phone { get; set; }
        public String Email { get; set; }
        public String Website { get; set; }
        public Int64 NoofViews { get; set; }
        public String Contact_Person { get; set; }
        public String Mobile { get; set; }
        public String IdNo { get; set; }
        public String Lat { get; set; }
        public String Lng { get; set; }
        public String Default_Image { get; set; }
        public String Desc_EN { get; set; }
        public String Desc_AR { get; set; }
        public String Status { get; set; }
        public String Created_Date { get; set; }
        public String Created_By { get; set; }
        public String Last_Update { get; set; }
        public String Comm_RegNo { get; set; }
        public String Comm_RegExpDate { get; set; }
        public String Hajj_RegNo { get; set; }
        public int Hajjis_Permitted { get; set; }
        public String Mina_Lat { get; set; }
        public String Mina_Lng { get; set; }
        public String UserId { get; set; }
        public String Pwd { get; set; }
        /// <summary>
        /// ImgList and VideoList both hold ImageDTO elements, so the element type alone does not
        /// tell images from videos; only the list they sit in does.
        /// </summary>
        public IList<ImageDTO> ImgList { get; set; }
        public IList<ImageDTO> VideoList { get; set; }
        public IList<HajjPkgDTO> PackageList { get; set; }
        public int RecordCount { get; set; }
        public int AverageRating { get; set; }
        public int RatingCount { get; set; }
    }

    /// <summary>
    /// Uses upper-case property names, unlike HajjCompanyDTO. Images arrive as a structured
    /// ImgList, while VIDEO_LIST is a single string.
    /// </summary>
    [Serializable]
    public class HajjPkgDTO
    {
        public Int64 HAJJCOMP_CODE { get; set; }
        public Int64 COUNT { get; set; }
        public Int64 PKG_CODE { get; set; }
        public String PKGNAME_EN { get; set; }
        public String PKGNAME_AR { get; set; }
        public String PKG_PRICE { get; set; }
        public String PKG_DETAIL_EN { get; set; }
        public String PKG_DETAIL_AR { get; set; }
        public String VALID_FROM { get; set; }
        public String VALID_TO { get; set; }
        public String DEFAULT_IMAGE { get; set; }
        public List<ImageDTO> ImgList { get; set; }
        public String COMPANYNAME_EN { get; set; }
        public String COMPANYNAME_AR { get; set; }
        public int NoofViews { get; set; }
        public int AverageRating { get; set; }
        public int RatingCount { get; set; }
        public String VIDEO_LIST { get; set; }
        /// <summary>
        /// Recomputed on every read by plain concatenation, with no separator added: an address A
        /// and file "p.jpg" give "Ap.jpg". A null DEFAULT_IMAGE yields the bare address, because C#
        /// string concatenation treats null as empty. With no setter, Newtonsoft.Json writes this
        /// value out but cannot set it when reading.
        /// </summary>
        public String DEFAULT_IMAGE_PATH { get { return RestService.AssetAddress + this.DEFAULT_IMAGE; } }
    }

    /// <summary>
    /// Carries the search inputs (word, city, company type, language) together with the PageIndex
    /// and PageSize paging values and a RecordCount.
    /// </summary>
    [Serializable]
    public class SearchHajjCompanyDTO
    {
        public Int64 Hajj_CompCode { get; set; }
        public String Word { get; set; }
        public String City { get; set; }
        public String Comp_Type { get; set; }
        public String Lang { get; set; }
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
        public int RecordCount { get; set; }
    }


    /// <summary>
    /// Holds a single RATING together with the aggregate RATING_COUNT and AVG_RATING. AVG_RATING is
    /// an int, so any average it carries has no fractional part.
    /// </summary>
    [Serializable]
    public class RatingDTO
    {
        public Int64 RATINGID { get; set; }
        public Int64 RATING_COUNT { get; set; }
        public int AVG_RATING { get; set; }
        public int RATING { get; set; }
        public Int64 REF_ID { get; set; }
        public String RATED_BY { get; set; }
        public String ENTITY_TYPE { get; set; }
        public String IP_ADDRESS { get; set; }
        public String RATED_DATE { get; set; }

    }


    /// <summary>
    /// REF_ID is numeric, while MASTERREF_ID is kept as a string, so comparing the two needs a
    /// conversion.
    /// </summary>
    [Serializable]
    public class ReviewDTO
    {
        public Int64 REVIEWID { get; set; }
        public String REVIEW { get; set; }
        public int REVIEW_COUNT { get; set; }
        public Int64 REF_ID { get; set; }
        public String REVIEWED_BY { get; set; }
        public String ENTITY_TYPE { get; set; }
        public String IP_ADDRESS { get; set; }
        public String REVIEW_DATE { get; set; }
        public String REVIEW_STATUS { get; set; }
        public String REVIEWER_EMAIL { get; set; }
        public String REVIEWER_NAME { get; set; }
        public String MASTERREF_ID { get; set; }
    }

    /// <summary>
    /// Its language-dependent getters (KAWADERNAME, CountryName, CityName, KAWADER_TYPE_NAME, DESC,
    /// Speciality) all read the lang field captured when the instance was created.
    /// </summary>
    [Serializable]
    public class KawaderDTO
    {
        public Int64 KAWADER_CODE { get; set; }
        public Int64 Count { get; set; }
        public String KAWADERNAME_EN { get; set; }
        public String KAWADERNAME_AR { get; set; }
        /// <summary>
        /// If lang is "en", returns KAWADERNAME_EN. For "ar", or any other value, it returns
        /// KAWADERNAME_AR.
        /// </summary>
        public String KAWADERNAME
        {
            get
            {
                // Only the exact lower-case string "en" selects English. Any other value,
                // including null or "EN", falls through to the Arabic field.
                if (lang == "en")
                {
                    return KAWADERNAME_EN;
                }
                else
                {
                    return KAWADERNAME_AR;
                }
            }
        }
        public String Country_Code { get; set; }
        public String CountryName_EN { get; set; }
        public String CountryName_AR { get; set; }
        public String CountryName
        {
            get
            {
                if (lang == "en")
                {
                    return CountryName_EN;
                }
                else
                {
                    return CountryName_AR;
                }
            }
        }
        public String City_Code { get; set; }
        public String CityName_EN { get; set; }
        public String CityName_AR { get; set; }
        public String CityName
        {
            get
            {
                if (lang == "en")
                {
                    return CityName_EN;
                }
                else
                {
                    return CityName_AR;
                }
            }
        }
        public String KAWADER_TYPE { get; set; }
        public String KAWADER_TYPE_NAME_EN { get; set; }
        public String KAWADER_TYPE_NAME_AR { get; set; }
        public String KAWADER_TYPE_NAME
        {
            get
            {
                if (lang == "en")
                {
                    return KAWADER_TYPE_NAME_EN;
                }
                else
                {
                    return KAWADER_TYPE_NAME_AR;
                }
            }
        }
        public String Country { get; set; }
        public String City { get; set; }
        public String Address { get; set; }
        public String Phone { get; set; }
        public String IdNo { get; set; }
        public String Email { get; set; }
        public String Website { get; set; }
        public Int64 NoofViews { get; set; }
        public String Contact_Person { get; set; }
        public String Mobile { get; set; }
        public String Default_Image { get; set; }
        public String DESC_ENG { get; set; }
        public String DESC_ARB { get; set; }
        /// <summary>
        /// The same rule applies here, but the backing pair is named DESC_ENG and DESC_ARB rather
        /// than using _EN and _AR suffixes.
        /// </summary>
        public String DESC
        {
            get
            {
                if (lang == "en")
                {
                    return DESC_ENG;
                }
                else
                {
                    return DESC_ARB;
                }
            }
        }
        public String Status { get; set; }
        public String Created_Date { get; set; }
        public String Created_By { get; set; }
        public String Last_Update { get; set; }
        public String UserId { get; set; }
        public String Pwd { get; set; }
        /// <summary>
        /// Specialities appear in two forms: the structured SpecList of KawaderSpecDTO items, and
        /// the flat SpclList string. Neither is derived from the other here.
        /// </summary>
        public IList<ImageDTO> ImgList { get; set; }
        public IList<KawaderSpecDTO> SpecList { get; set; }
        public int RecordCount { get; set; }
        public String SpclList { get; set; }

        public String Spec_AR { get; set; }
        public String Spec_EN { get; set; }
        /// <summary>
        /// Chooses between Spec_EN and Spec_AR with the same "en"-or-else-Arabic rule as the other
        /// getters in this class.
        /// </summary>
        public String Speciality
        {
            get
            {
                if (lang == "en")
                {
                    return Spec_EN;
                }
                else
                {
                    return Spec_AR;
                }
            }
        }


        public int AverageRating { get; set; }
        public int RatingCount { get; set; }

        /// <summary>
        /// A field initializer, so it runs whenever an instance is constructed, including during
        /// deserialization. A language change made afterwards does not alter the text that existing
        /// instances return.
        /// </summary>
        readonly string lang = Helper.GetLanguagePreferred();
    }


    /// <summary>
    /// Kawader search criteria: word, city, type and SPEC_CODE, plus paging values and a
    /// RecordCount.
    /// </summary>
    [Serializable]
    public class SearchKawaderDTO
    {
        public Int64 KAWADER_CODE { get; set; }
        public String Word { get; set; }
        public String City { get; set; }
        public String KAWADER_TYPE { get; set; }
        public String SPEC_CODE { get; set; }
        public String Lang { get; set; }
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// Bundles the three lookup lists (specializations, Kawader types and cities) into one object,
    /// and each element renders itself through its own ToString.
    /// </summary>
    [Serializable]
    public class KawaderFiltersDTO
    {
        public List<GEN_SPECIALIZATION_DTO> lstSpecialization { get; set; }
        public List<PAR_KAWADERTYPES_DTO> lstKawaderType { get; set; }
        public List<PAR_CITIES_DTO> lstCities { get; set; }
    }
    /// <summary>
    /// A lookup entry whose ToString supplies its display text in the captured language.
    /// </summary>
    [Serializable]
    public class GEN_SPECIALIZATION_DTO
    {
        readonly string lang = Helper.GetLanguagePreferred();
        public string CODE { get; set; }
        public string NAME_ENG { get; set; }
        public string NAME_ARB { get; set; }
        public String STATUS { get; set; }
        /// <summary>
        /// "en" gives NAME_ENG. Any other captured value gives NAME_ARB, which is Arabic by
        /// default, unlike Country, City and Category below.
        /// </summary>
        public override string ToString()
        {
            if (lang == "en")
            {
                return NAME_ENG;
            }
            else
            {
                return NAME_ARB;
            }
        }
    }
    /// <summary>
    /// Same shape and the same ToString rule as GEN_SPECIALIZATION_DTO.
    /// </summary>
    [Serializable]
    public class PAR_KAWADERTYPES_DTO
    {
        readonly string lang = Helper.GetLanguagePreferred();
        public string CODE { get; set; }
        public string NAME_ENG { get; set; }
        public string NAME_ARB { get; set; }
        public string STATUS { get; set; }
        public override string ToString()
        {
            if (lang == "en")
            {
                return NAME_ENG;
            }
            else
            {
                return NAME_ARB;
            }
        }
    }
    /// <summary>
    /// Same ToString rule as GEN_SPECIALIZATION_DTO, and it also carries COUNTRY_CODE.
    /// </summary>
    [Serializable]
    public class PAR_CITIES_DTO
    {
        readonly string lang = Helper.GetLanguagePreferred();
        public string CODE { get; set; }
        public string NAME_ENG { get; set; }
        public string NAME_ARB { get; set; }
        public string COUNTRY_CODE { get; set; }
        public string STATUS { get; set; }

        public override string ToString()
        {
            if (lang == "en")
            {
                return NAME_ENG;
            }
            else
            {
                return NAME_ARB;
            }
        }
    }

    /// <summary>
    /// One speciality line with its PRICE kept as a string.
    /// </summary>
    [Serializable]
    public class KawaderSpecDTO
    {
        readonly string lang = Helper.GetLanguagePreferred();
        public Int64 ID { get; set; }
        public Int64 KAWADER_CODE { get; set; }
        public String NAME_EN { get; set; }
        public String NAME_AR { get; set; }
        public String PRICE { get; set; }
        public String SPEC_CODE { get; set; }

        /// <summary>
        /// Picks NAME_EN only when lang is exactly "en"; otherwise it returns NAME_AR.
        /// </summary>
        public String SpecialityName { get { if (lang == "en") { return NAME_EN; } else { return NAME_AR; } } }
    }



    /// <summary>
    /// Lang here is a plain data property set from the payload, not the captured preference used by
    /// other types, and no getter filters on it.
    /// </summary>
    [Serializable]
    public class NewsDTO
    {
        public Int64 NewsId { get; set; }
        public String Heading { get; set; }
        public String Desc { get; set; }
        public String UploadImg { get; set; }
        public String Status { get; set; }
        public String Lang { get; set; }
        public String CreatedDate { get; set; }
        public String CreatedBy { get; set; }
        public List<ImageDTO> ImgList { get; set; }
    }


    /// <summary>
    /// Paired English and Arabic document-type names with no getter that chooses between them.
    /// </summary>
    [Serializable]
    public class OWNER_DOCUMENT
    {
        public Int64 DID { get; set; }
        public string DOCUMENT_TYPE { get; set; }
        /// <summary>
        /// The explicit JSON name equals the property name, so renaming the C# property keeps the
        /// same JSON key.
        /// </summary>
        [JsonProperty(PropertyName = "DOCUMENT_TYPE_NAME_ENG")]
        public string DOCUMENT_TYPE_NAME_ENG { get; set; }
        [JsonProperty(PropertyName = "DOCUMENT_TYPE_NAME_ARB")]
        public string DOCUMENT_TYPE_NAME_ARB { get; set; }
        [JsonProperty(PropertyName = "DESCRIPTION")]
        public string DESCRIPTION { get; set; }
        public string KEYWORDS { get; set; }
        [JsonProperty(PropertyName = "ATTACHMENT_PATH")]
        public string ATTACHMENT_PATH { get; set; }
        /// <summary>
        /// Nullable, so an absent or null value in the payload leaves it null rather than
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? CREATED_ON { get; set; }
        public Int64? CREATED_BY { get; set; }
        /// <summary>
        /// Always exactly 80 characters: the description is padded with 80 spaces and then cut.
        /// "Hello" gives "Hello" followed by 75 spaces, and a 100-character description keeps its
        /// first 80. DESCRIPTION must be non-null, since ToString is called on it.
        /// </summary>
        public string DESCRIPTION_TRIMMED
        {
            get
            {
                return (this.DESCRIPTION.ToString() + new string(' ', 80)).Substring(0, 80);
            }
        }
        /// <summary>
        /// Holds the creator as a string beside the nullable numeric CREATED_BY.
        /// </summary>
        public string CREATEDBY { get; set; }

    }
    /// <summary>
    /// Same layout as OWNER_DOCUMENT but without [Serializable], with ID instead of DID, and with
    /// CREATED_BY held as a string.
    /// </summary>
    public class AnnouncementDTO
    {
        public Int64 ID { get; set; }
        public string DOCUMENT_TYPE { get; set; }
        [JsonProperty(PropertyName = "DOCUMENT_TYPE_NAME_ENG")]
        public string DOCUMENT_TYPE_NAME_ENG { get; set; }
        [JsonProperty(PropertyName = "DOCUMENT_TYPE_NAME_ARB")]
        public string DOCUMENT_TYPE_NAME_ARB { get; set; }
        [JsonProperty(PropertyName = "DESCRIPTION")]
        public string DESCRIPTION { get; set; }
        public string KEYWORDS { get; set; }
        [JsonProperty(PropertyName = "ATTACHMENT_PATH")]
        public string ATTACHMENT_PATH { get; set; }
        [JsonProperty(PropertyName = "CREATED_ON")]
        public DateTime? CREATED_ON { get; set; }
        /// <summary>
        /// Fixed 80-character form of DESCRIPTION, built the same way as in OWNER_DOCUMENT.
        /// DESCRIPTION must be non-null.
        /// </summary>
        public string DESCRIPTION_TRIMMED
        {
            get
            {
                return (this.DESCRIPTION.ToString() + new string(' ', 80)).Substring(0, 80);
            }
        }
        public string CREATED_BY { get; set; }
    }

    [Serializable]
    public class AgentCountry
    {
        public String CountryCode { get; set; }
        public String CountryName { get; set; }
        /// <summary>
        /// Returns only the name; CountryNameExt is the variant that also shows the code.
        /// </summary>
        public override String ToString()
        {
            return this.CountryName;
        }
        public String CountryNameExt
        {
            get
            {
                // Builds the code in parentheses, then a fixed run of spaces, then the name. Code
                // "X1" and name "N" give "(X1)", the spaces, then "N".
                return "(" + this.CountryCode + ")               " + this.CountryName;
            }
        }
    }

    /// <summary>
    /// AgentCode is a Single, which holds whole numbers exactly only up to 16,777,216. Larger codes
    /// may be rounded.
    /// </summary>
    [Serializable]
    public class ExternalAgent
    {
        public Single AgentCode { get; set; }
        public String AgentName { get; set; }
        public String Mofa { get; set; }
        public String Entry { get; set; }
        public String Exit { get; set; }
        public String Lag { get; set; }
        public String Address { get; set; }
        public String Telephone { get; set; }
        public String TollFree { get; set; }
        public String Fax { get; set; }
        public String Url { get; set; }
        public String Email { get; set; }
        public String ContactPerson { get; set; }
        public String MobileNo { get; set; }
        public String IataNo { get; set; }
        public String CountryName_Arb { get; set; }
        public String CountryName_Eng { get; set; }
        /// <summary>
        /// CountryName sits beside the Arabic and English variants; nothing in this class chooses
        /// between them.
        /// </summary>
        public String CountryName { get; set; }
        public String CountryCode { get; set; }
    }

    /// <summary>
    /// DISPLAY_ORDER is a string, so sorting on it is textual: "10" sorts before "2" unless it is
    /// converted to a number first.
    /// </summary>
    [Serializable]
    public class SupplierServiceTypeDTO
    {
        public String CODE { get; set; }
        public String NAME_ENG { get; set; }
        public String NAME_ARB { get; set; }
        public String PICTURE { get; set; }
        public String DISPLAY_ORDER { get; set; }
        public int SUPPLIER_COUNT { get; set; }
        /// <summary>
        /// Concatenates RestService.AssetAddress and PICTURE on every read; a null PICTURE yields
        /// the bare address.
        /// </summary>
        public String PICTURE_PATH { get { return RestService.AssetAddress + this.PICTURE; } }
    }

    /// <summary>
    /// A supplier summary whose three getters use the captured lang: "en" selects the _ENG field
    /// and anything else selects the _ARB field.
    /// </summary>
    [Serializable]
    public class SupplierHeaderDTO
    {
        readonly string lang = Helper.GetLanguagePreferred();

        public String SUPPLIER_CODE { get; set; }
        public String SUPPLIERNAME_ENG { get; set; }
        public String SUPPLIERNAME_ARB { get; set; }
        public String DEFAULT_IMAGE { get; set; }
        public String SERVICETYPE_ENG { get; set; }
        public String SERVICETYPE_ARB { get; set; }
        public String CITYNAME_ENG { get; set; }
        public String CITYNAME_ARB { get; set; }


        public String SUPPLIERNAME { get { if (lang == "en") { return SUPPLIERNAME_ENG; } else { return SUPPLIERNAME_ARB; } } }
        public String SERVICETYPE { get { if (lang == "en") { return SERVICETYPE_ENG; } else { return SERVICETYPE_ARB; } } }
        public String CITYNAME { get { if (lang == "en") { return CITYNAME_ENG; } else { return CITYNAME_ARB; } } }
        /// <summary>
        /// Same address-plus-file concatenation as the other path properties. Read-only, so it is
        /// not set when an object is deserialized.
        /// </summary>
        public String DEFAULT_IMAGE_PATH { get { return RestService.AssetAddress + this.DEFAULT_IMAGE; } }
    }


    /// <summary>
    /// Its boolean flags travel with the entity record, and ToString gives the display name in the
    /// captured language.
    /// </summary>
    [Serializable]
    public class EntityApi
    {
        public int ID { get; set; }
        public string NAME_ENG { get; set; }
        public string NAME_ARB { get; set; }
        public string KEY { get; set; }
        public bool CanSubscribe { get; set; }
        public bool ViewTransaction { get; set; }
        public bool ViewPromotion { get; set; }
        public bool ViewBanners { get; set; }
        public bool ViewReviews { get; set; }
        public bool ViewMessages { get; set; }
        public bool ViewPackages { get; set; }
        public String ALL_NAME
        {
            get
            {
                // Pads NAME_ENG with dots to 50 characters and then appends " - " and NAME_ARB.
                // "Hotel" becomes "Hotel" plus 45 dots, then " - " and the Arabic name. PadRight
                // never truncates, so names longer than 50 characters push the Arabic part further
                // right. NAME_ENG must be non-null.
                return String.Format("{0} - {1}", (this.NAME_ENG).PadRight(50, '.'), this.NAME_ARB);
            }
        }
        readonly string lang = Helper.GetLanguagePreferred();
        public override string ToString()
        {
            // The reverse default to the "en" checks elsewhere: only "ar" selects Arabic, and
            // anything else, including null, shows English.
            if (this.lang == "ar")
            {
                return this.NAME_ARB;
            }
            else
            {
                return this.NAME_ENG;
            }
        }

    }

    [Serializable]
    public class SupplierContactsOpen
    {
        public Int64 EntityID { get; set; }
        public string EntityType { get; set; }
        public Int64 SUPPLIER_CODE { get; set; }
        public String NAME_ENG { get; set; }
        public String NAME_ARB { get; set; }
        public Int64 PACKAGE_CODE { get; set; }
        public String NOTES { get; set; }
        /// <summary>
        /// Both dates are nullable, so a request with no reply yet can carry a null REPLIED_ON.
        /// </summary>
        public DateTime? REQUESTED_ON { get; set; }
        public String STATUS { get; set; }
        public String RETURN_NOTES { get; set; }
        public DateTime? REPLIED_ON { get; set; }
        public String BOXTYPE { get; set; }
        public String PROMO_NAME_ENG { get; set; }
        public String PROMO_NAME_ARB { get; set; }
        public String PROMO_NEW_PRICE { get; set; }
    }


    /// <summary>
    /// ToString shows Arabic only when the captured language is "ar", and English otherwise.
    /// </summary>
    [Serializable]
    public class Country
    {
        readonly string lang = Helper.GetLanguagePreferred();

        public String CODE { get; set; }
        public String NAME_ENG { get; set; }
        public String NAME_ARB { get; set; }
        public override string ToString()
        {
            if (this.lang == "ar")
            {
                return this.NAME_ARB;
            }
            else
            {
                return this.NAME_ENG;
            }
        }
    }


    /// <summary>
    /// Same ToString rule as Country: "ar" gives NAME_ARB and every other value gives NAME_ENG.
    /// </summary>
    [Serializable]
    public class City
    {
        readonly string lang = Helper.GetLanguagePreferred();

        public String CODE { get; set; }
        public String NAME_ENG { get; set; }
        public String NAME_ARB { get; set; }
        public override string ToString()
        {
            if (this.lang == "ar")
            {
                return this.NAME_ARB;
            }
            else
            {
                return this.NAME_ENG;
            }
        }
    }

    /// <summary>
    /// Same ToString rule as Country and City.
    /// </summary>
    [Serializable]
    public class Category
    {
        readonly string lang = Helper.GetLanguagePreferred();
        public String CODE { get; set; }
        public String NAME_ENG { get; set; }
        public String NAME_ARB { get; set; }
        public override string ToString()
        {
            if (this.lang == "ar")
            {
                return this.NAME_ARB;
            }
            else
            {
                return this.NAME_ENG;
            }
        }
    }

    /// <summary>
    /// ToString returns Name, so a list of these displays by name while Id carries the selection.
    /// </summary>
    [Serializable]
    public class UserType
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public override string ToString()
        {
            return this.Name;
        }


        /// <summary>
        /// Builds a new five-entry list with fixed Ids 1 to 5 on each call. Helper.IsArabic() is
        /// evaluated separately for every entry to choose its Name, so the texts reflect the
        /// language at call time. It is an instance method, so an instance has to exist to obtain
        /// the list.
        /// </summary>
        public List<UserType> FillList()
        {
            return new List<UserType> {
                new UserType(){Id = 1,Name = Helper.IsArabic()? "الشركات الموردون للمنتجات والخدمات" : "Supplier Product Services"},
                new UserType(){Id = 2,Name = Helper.IsArabic()? "Arb. Haj Company" : "Hajj and Umra Companies"},
                new UserType(){Id = 3,Name = Helper.IsArabic()? "Arb. Umra Company" : "Umra Company"},
                new UserType(){Id = 4,Name = Helper.IsArabic()? "Arb. Kawader" : "Kawader"},
                new UserType(){Id = 5,Name = Helper.IsArabic()? "Arb. Ower" : "Haj Company"},
            };
        }

    }


    /// <summary>
    /// ToString always returns NAME_ENG, whatever the preferred language.
    /// </summary>
    [Serializable]
    public class DialingCode
    {
        public string cOUNTRY_ { get; set; }
        public string NAME_ENG { get; set; }
        public string NAME_ARB { get; set; }

        public override string ToString()
        {
            return this.NAME_ENG;
        }
    }

    /// <summary>
    /// Keeps every value as a string, including counts and coordinates such as NOOFVIEWS,
    /// HAJJIS_PERMITED and LOC_LAT, so they need parsing before numeric use.
    /// </summary>
    [Serializable]
    public class UserApi
    {
        readonly string lang = Helper.GetLanguagePreferred();
        public String ENTITY { get; set; }
        public String USERID { get; set; }
        public String PWD { get; set; }
        public String CODE { get; set; }
        public String NAME_ARB { get; set; }
        public String NAME_ENG { get; set; }
        public String DESC_ARB { get; set; }
        public String DESC_ENG { get; set; }
        public String MOBILE { get; set; }
        public String EMAIL { get; set; }
        public String COUNTRY { get; set; }
        public String CITY { get; set; }
        public String ADDRESS { get; set; }
        public String PHONE { get; set; }
        public String WEBSITE { get; set; }
        public String STATUS { get; set; }
        public String CONTACT_PERSON { get; set; }
        public String LOC_LAT { get; set; }
        public String LOC_LNG { get; set; }
        public String CREATED_DATE { get; set; }
        public String CREATED_BY { get; set; }
        public String LAST_UPDATE { get; set; }
        public String UPDATED_BY { get; set; }
        public String NOOFVIEWS { get; set; }
        public String TYPE { get; set; }
        public String DEFAULT_IMAGE { get; set; }
        public String COMM_REGNO { get; set; }
        public String COMM_REGEXPDATE { get; set; }
        public String HAJJ_REGNO { get; set; }
        public String IDNO { get; set; }
        public String HAJJIS_PERMITED { get; set; }
        public String MINA_LOC_LAT { get; set; }
        public String MINA_LOC_LNG { get; set; }
        public String SERVICE_DESC { get; set; }
        public String SERVICE_PRICE { get; set; }
        public String COMPANYNAME { get; set; }
        public String CURRENT_RATING { get; set; }

        public String VIDEO_LIST { get; set; }
        public String IMAGE_LIST { get; set; }

        /// <summary>
        /// Calls Helper.GetLanguagePreferred() on each read instead of using a captured value, so
        /// it follows a language change even on an existing instance. Only "ar" selects NAME_ARB.
        /// </summary>
        public string NAME { get { if (Helper.GetLanguagePreferred() == "ar") { return this.NAME_ARB; } else { return this.NAME_ENG; } } }
        /// <summary>
        /// RestService.AssetAddress followed by DEFAULT_IMAGE, with no separator added; a null
        /// DEFAULT_IMAGE yields the bare address.
        /// </summary>
        public String DEFAULT_IMAGE_FULLPATH
        {
            get
            {
                return RestService.AssetAddress + this.DEFAULT_IMAGE;
            }
        }
    }
}
