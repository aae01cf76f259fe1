/*
 * Holds process-wide shared state: the main panel and a GAX1 list, both null until assigned.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace zentavel.qj.anzhuang
{
    public static class Context
    {
        public static Panel PanelMain { get; set; }

        public static List<GAX1> ListGAX1 { get; set; }
    }
}
