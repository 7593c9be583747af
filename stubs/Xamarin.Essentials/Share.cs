// Stand-in for the phone side of Xamarin.Essentials' Share (the package's netstandard build only
// throws). The app compiles against the real package; the host and the tests load this assembly in
// its place. The share sheet prints "[share] title: text".
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Share
    {
        public static Task RequestAsync(ShareTextRequest request)
        {
            Console.WriteLine($"[share] {request.Title}: {request.Text}");
            return Task.CompletedTask;
        }
    }

    public abstract class ShareRequestBase
    {
        public string Title { get; set; }
    }

    public class ShareTextRequest : ShareRequestBase
    {
        public string Text { get; set; }
    }
}
