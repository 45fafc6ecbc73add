using System;

namespace Sample
{
    /* A class that greets
       the world. */
    public class Hello
    {
        public static void Main()
        {
            // Write a greeting.
            string text = "Hello, \"world\"!";
            Console.WriteLine(text);
        }
    }
}
