/*
 * Fills Context.ListGAX1 with every GAX1 row from the server and prints four fields of each, then
 * prints the answers to an SAA1 insert, a lookup and an SMS send.
 */
using System;
using zentavel.qj.anzhuang;

public static class Program
{
    public static void Main()
    {
        Context.ListGAX1 = Core.GetGAX1ALL();
        foreach (var gax1 in Context.ListGAX1)
        {
            Console.WriteLine("GAX1: {0} {1} {2} {3}", gax1.GAX01, gax1.GAX02, gax1.GAX03, gax1.GAX04);
        }
        Console.WriteLine("InsertSAA1ForZhuChe: " + Core.InsertSAA1ForZhuChe("H001", "示例医院", "admin", "13800000000", "1", "2026-12-15", "2027-12-15"));
        // Looks up by the value passed fourth to the insert above, so the new row should be found.
        Console.WriteLine("GetSAA1BySAA09: " + Core.GetSAA1BySAA09("13800000000"));
        Console.WriteLine("SendSms: " + Core.SendSms("13800000000", "123456"));
    }
}
