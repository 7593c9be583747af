// Stand-in for the phone head: sets up the stand-in platform, starts the app and runs its main loop
// until stopped, printing the screen each time it changes and taking gestures from standard input
// (see Touch). CALMETIX_SERVER names the college server (default http://127.0.0.1:5080).
using System;
using System.Threading;
using Host;

Phone.Setup(Environment.GetEnvironmentVariable("CALMETIX_SERVER") ?? "http://127.0.0.1:5080");
new Thread(() =>
{
    string line;
    while ((line = Console.ReadLine()) != null)
    {
        string gesture = line;
        Phone.Loop.Post(_ =>
        {
            try { Touch.Do(gesture); }
            catch (Exception e) when (e is ArgumentException || e is FormatException) { Console.WriteLine($"[touch] {e.Message}"); }
        }, null);
    }
}) { IsBackground = true }.Start();
string screen = null;
Phone.Loop.RunForever(() => Phone.Start(), () =>
{
    if (Phone.Screen() == screen)
        return;
    screen = Phone.Screen();
    Console.WriteLine($"[screen] {screen}");
});
