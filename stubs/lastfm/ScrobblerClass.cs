// Stand-in for the Last.fm sign-in, which is not rebuilt here. Authorize() only says that the
// authorization was requested; no service is asked.
namespace Quanorel.Hitbase.SoundEngine.Last.fm
{
    public class ScrobblerClass
    {
        public static void Authorize()
        {
            System.Console.WriteLine("Last.fm: authorization requested");
        }
    }
}
