/*
 * Holds one navigation menu entry: its entity type, title, icon, the page type to open, a
 * visibility flag and two colours.
 */
using System;
using Xamarin.Forms;

namespace CalmeTix.Menu
{
    public class MenuItems
    {

        public Helper.ENTITY_TYPE EntityType { get; set; }
        public String Title { get; set; }
        public String Icon { get; set; }
        public Type TargetPage { get; set; }
        public Boolean IsOtherVisible { get; set; }
        public Color Color1 { get; set; }
        public Color Color2 { get; set; }
    }
}
