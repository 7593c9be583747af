// Stand-in for the phone's touch screen: one line of standard input a gesture on the page on
// screen, naming an element by its x:Name, its text or (an image) its file.
//   click <button>   tap <view>   type <entry> <text>   pick <picker> <index>
//   select <list> <index>   menu <title>   back
using System;
using System.Linq;
using CalmeTix;
using Xamarin.Forms;

namespace Host
{
    public static class Touch
    {
        public static void Do(string line)
        {
            string[] words = line.Trim().Split(' ', 2);
            string rest = words.Length > 1 ? words[1] : "";
            string[] named = rest.Split(' ', 2);
            string value = named.Length > 1 ? named[1] : "";
            Page page = Phone.CurrentPage();
            switch (words[0])
            {
                case "click": Find<Button>(page, rest).SendClicked(); break;
                case "tap": Tap(Find<View>(page, rest)); break;
                case "type": Find<InputView>(page, named[0]).Text = value; break;
                case "pick": Find<Picker>(page, named[0]).SelectedIndex = int.Parse(value); break;
                case "select":
                    var list = Find<ListView>(page, named[0]);
                    list.SelectedItem = list.ItemsSource.Cast<object>().ElementAt(int.Parse(value));
                    break;
                case "menu": Menu(rest); break;
                case "back": page.Navigation.PopAsync(); break;
                default: Console.WriteLine($"[touch] unknown gesture: {line}"); break;
            }
        }

        public static void Tap(View view) =>
            (view.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault()
                ?? throw new ArgumentException($"no tap on this {view.GetType().Name}")).SendTapped(view);

        /// <summary>
        /// Selects the menu item with that title, as a tap in the drawer does.
        /// </summary>
        public static void Menu(string title)
        {
            var master = (MasterPage)Application.Current.MainPage;
            master.FindByName<ListView>("MenuDrawerList").SelectedItem = master.MenuList.SingleOrDefault(item => item.Title == title)
                ?? throw new ArgumentException($"no menu item '{title}'");
        }

        static T Find<T>(Page page, string name) where T : Element
        {
            T found = (page.FindByName(name) as T) ?? Phone.Descendants(Application.Current.MainPage).OfType<T>()
                .FirstOrDefault(e => ((e as Button)?.Text ?? (e as Label)?.Text ?? ((e as Image)?.Source as FileImageSource)?.File) == name);
            return found ?? throw new ArgumentException($"no {typeof(T).Name} '{name}' on screen");
        }
    }
}
