// Stand-in for the phone head: sets up the stand-in platform, starts the app and runs its main loop
// until stopped, printing the screen each time it changes. CALMETIX_SERVER names the college server (default http://127.0.0.1:5080).
using Host;

Phone.Setup(System.Environment.GetEnvironmentVariable("CALMETIX_SERVER") ?? "http://127.0.0.1:5080");
string screen = null;
Phone.Loop.RunForever(() => Phone.Start(), () =>
{
    if (Phone.Screen() == screen)
        return;
    screen = Phone.Screen();
    System.Console.WriteLine($"[screen] {screen}");
});
