// Stand-in for the phone and the app's head project: starts the app and lets a person (or a piped
// script) use it through commands read line by line from standard input; ends at quit or end of input.
using System;
using System.Threading.Tasks;

namespace Phone
{
    public static class Program
    {
        public static async Task<int> Main()
        {
            PhoneSession session;
            try
            {
                session = await PhoneSession.StartAsync(AppFactory.Create, echo: true);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("The app could not start: " + PhonePlatform.Unwrap(ex));
                return 1;
            }
            string line;
            while (!session.Ended && (line = Console.ReadLine()) != null)
            {
                await session.RunAsync(line);
            }
            return 0;
        }
    }
}
