// Stand-in for Umeng's game statistics class com.umeng.analytics.game.UMGameAgent: no Umeng service
// is reached here; each event is printed.
using System;

namespace com.umeng.analytics.game
{
    public class UMGameAgent
    {
        public static void startLevel(string a_Level)
        {
            Console.WriteLine("UMGameAgent startLevel: " + a_Level);
        }

        public static void finishLevel(string a_Level)
        {
            Console.WriteLine("UMGameAgent finishLevel: " + a_Level);
        }

        public static void failLevel(string a_Level)
        {
            Console.WriteLine("UMGameAgent failLevel: " + a_Level);
        }
    }
}
