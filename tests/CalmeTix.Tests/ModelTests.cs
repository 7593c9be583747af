/*
 * Checks the models' computed properties and the app's theme resources. The first test switches
 * the saved language between the default, Arabic and an unsupported code, then reads localized
 * names. Its results show that some types fix the language when they are created, some read it on
 * every access, and some fall back to Arabic for any code other than English. The second test
 * covers asset-path prefixes, fixed-width text and a fixed list, and the third compares the two
 * theme dictionaries with a title bar that is actually rendered.
 */
using System.Linq;
using CalmeTix.Controls;
using CalmeTix.Model;
using Host;
using Xamarin.Forms;
using Xunit;

namespace CalmeTix.Tests
{
    public class ModelTests : Driver
    {
        [Fact]
        public void LocalizedNamesFollowThePreferredLanguageAsEachCommentSays()
        {
            var entity = new EntityApi { NAME_ENG = "Student", NAME_ARB = "طالب" };
            var user = new UserApi { NAME_ENG = "Sara", NAME_ARB = "سارة" };
            // With the default preference, all three names read English.
            Assert.Equal(("Student", "Sara", "Egypt"), (entity.ToString(), user.NAME, new KawaderDTO { CountryName_EN = "Egypt", CountryName_AR = "مصر" }.CountryName));

            Helper.SaveLanguagePreferred("ar");

            // The entity built earlier keeps English while the user name turns Arabic, so
            // EntityApi captures the language when it is built and UserApi.NAME reads it on each
            // access; a fresh EntityApi on the next line does show Arabic.
            Assert.Equal(("Student", "سارة"), (entity.ToString(), user.NAME));
            Assert.Equal("طالب", new EntityApi { NAME_ENG = "Student", NAME_ARB = "طالب" }.ToString());
            Assert.Equal("مصر", new Country { NAME_ENG = "Egypt", NAME_ARB = "مصر" }.ToString());
            Assert.Equal("عرض", new SupplierPromotionDTO { PROMO_NAME_EN = "Offer", PROMO_NAME_AR = "عرض" }.PROMO_NAME);

            Helper.SaveLanguagePreferred("fr");

            // Under "fr", EntityApi gives English while KawaderDTO and PAR_CITIES_DTO give Arabic,
            // so each type checks a different language code and falls to its other name for
            // anything else.
            Assert.Equal("Student", new EntityApi { NAME_ENG = "Student", NAME_ARB = "طالب" }.ToString());
            Assert.Equal("مصر", new KawaderDTO { CountryName_EN = "Egypt", CountryName_AR = "مصر" }.CountryName);
            Assert.Equal("مدينة", new PAR_CITIES_DTO { NAME_ENG = "City", NAME_ARB = "مدينة" }.ToString());
        }

        [Fact]
        public void PathsPrefixTheAssetAddressAndTextIsPaddedOrCut()
        {
            string asset = RestService.AssetAddress;
            Assert.Equal(asset + "a.png", new SupplierDTO { Default_Image = "a.png" }.Default_Image_Path);
            Assert.Equal(asset + "b.png", new UserApi { DEFAULT_IMAGE = "b.png" }.DEFAULT_IMAGE_FULLPATH);
            Assert.Equal(asset + "c.png", new ImageDTO { Img_Path = "c.png", Media_Type = "IMG" }.Img_Path_Full);
            // A video path is returned unchanged, while an image path gets the asset prefix.
            Assert.Equal("https://v.example/d.mp4", new ImageDTO { Img_Path = "https://v.example/d.mp4", Media_Type = "VID" }.Img_Path_Full);

            // DESCRIPTION_TRIMMED is always 80 characters: "short" (5) is padded with 75 spaces,
            // and 120 x's are cut to 80.
            Assert.Equal("short" + new string(' ', 75), new OWNER_DOCUMENT { DESCRIPTION = "short" }.DESCRIPTION_TRIMMED);
            Assert.Equal(new string('x', 80), new AnnouncementDTO { DESCRIPTION = new string('x', 120) }.DESCRIPTION_TRIMMED);
            // The bracketed code is padded so the name starts at a fixed column: "(966)" is 5
            // characters followed by 15 spaces, 20 in all.
            Assert.Equal("(966)               Saudi Arabia", new AgentCountry { CountryCode = "966", CountryName = "Saudi Arabia" }.CountryNameExt);
            // ALL_NAME pads the English name with dots to 50 characters, then appends " - " and
            // the Arabic name.
            Assert.Equal("Student".PadRight(50, '.') + " - طالب", new EntityApi { NAME_ENG = "Student", NAME_ARB = "طالب" }.ALL_NAME);
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, new UserType().FillList().Select(type => type.Id));
        }

        [Fact]
        public void ThemesHoldTheSameNineColoursAndTheTitleBarTakesTheAppsLightTheme()
        {
            var light = new LightTheme();
            var dark = new DarkTheme();
            Assert.Equal(9, light.Keys.Count());
            // Sorting the keys makes the comparison independent of dictionary order, so both
            // themes must define the same nine keys.
            Assert.Equal(light.Keys.OrderBy(key => key), dark.Keys.OrderBy(key => key));

            Menu(Resx.AppResources.lblAboutUs);

            MyTitleBar bar = Descendants(Phone.CurrentPage()).OfType<MyTitleBar>().Single();
            Assert.Equal(Color.FromHex("#31C8D6"), bar.BackgroundColor);
            Assert.Equal(light["CustomBarColor"], Application.Current.Resources["CustomBarColor"]);
            // The expected height is 72 / 3 * 1.4 = 33.6, compared to three decimal places.
            Assert.Equal(72 / 3f * 1.4f, bar.HeightRequest, 3);
        }
    }
}
