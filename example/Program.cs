/*
 * Example: uses the library as one of the suite's programs would. It loads the presentation
 * settings file named on the command line, prints the window bounds and the next layout with its
 * size, saves the settings with that layout and prints the suite's message for the outcome.
 */
using System;
using System.Drawing;
using calrivex.OpenSTAGE.Common;

namespace calrivex.OpenSTAGE.Common.Example
{
    class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.WriteLine("usage: mono Example.exe <path to " + AdapterInfo_prese.APPSETTINGS_FNAME + ">");
                return 2;
            }

            // 設定ファイルの読込み（読めなければ既定値のまま、ログに記録される）
            AdapterInfo_prese settings = new AdapterInfo_prese(Point.Empty, args[0]);
            Console.WriteLine("window bounds: " + settings.Mainformbounds);

            // 保存されている配置から次の配置とそのサイズを求める
            FormType formType = new FormType(200, 5, 4);
            formType.CurrentControlType = settings.BtnFtypeChange;
            FormType.ControlType next = formType.getNextformType();
            Size size = formType.getFormSize(next);
            Console.WriteLine("next layout: " + next + " " + size.Width + "x" + size.Height);

            // 次の配置で保存し、結果のメッセージを出す
            bool saved = settings.updateXML(next);
            Console.WriteLine(MessageProperties.GetMessage(saved
                ? MessageProperties.MSG_KEYINF_APPSETTINGUPDATE
                : MessageProperties.MSG_KEYERR_APPSETTINGUPDATEERR));
            return saved ? 0 : 1;
        }
    }
}
