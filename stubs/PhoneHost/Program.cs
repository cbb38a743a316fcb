// Stands in for the phone: the user's gestures come one a line on standard input.
using System;

namespace PhoneHost
{
    public static class Program
    {
        public static int Main()
        {
            Phone phone = new Phone();
            Console.Write(phone.Launch());
            string line;
            while (phone.Running && (line = Console.ReadLine()) != null)
            {
                Console.Write(phone.Gesture(line));
            }
            return phone.ExitCode;
        }
    }
}
