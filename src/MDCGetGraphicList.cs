/*
 * Asks the display at DisplayAddress for its graphic list, joins the entry names into one
 * comma-separated string, and reports the result in one Log passed to FireLog. Nothing runs while
 * frmMain.cancellationPending is set.
 */
using System;
using System.Collections.Generic;
using V15NetLib;

namespace AutomatedScriptUtility
{
    public class MDCGetGraphicList : Command
    {
        /// <summary>
        /// Reset to null at the start of every Execute and stays null when no list comes back, so
        /// the OK log then ends with an empty "Graphics:" value.
        /// </summary>
        String graphics = null;
        /// <summary>
        /// Passed by ref, so it holds whatever list the last MdcGetGraphicList call left in it.
        /// </summary>
        MdcGraphicList graphicList;


        public MDCGetGraphicList(Byte address)
        {
            this.DisplayAddress = address;
        }

        public override void Execute(V15NetworkClass network, V15NetError iError)
        {

            if (!frmMain.cancellationPending)
            {
                this.graphics = null;
                string name = this.CommName;
                iError = network.MdcGetGraphicList(this.DisplayAddress, ref graphicList);

                DateTime timestamp = DateTime.Now;

                if (this.graphicList != null)
                {
                    // An nEntries of zero or below gives the "No graphics found" text instead of
                    // names.
                    short graphicCount = graphicList.nEntries;
                    if (graphicCount > 0)
                    {
                        for (short i = 0; i < graphicCount; i++)
                        {
                            string graphic = "";
                            DateTime created = default(DateTime);
                            int size = 0;
                            // Only the name is used; the created time and size are read but not
                            // kept.
                            graphicList.GetEntry(i, ref graphic, ref created, ref size);

                            // The last entry gets no trailing separator, so entries a, b, c build
                            // "a, b, c".
                            if (i == (graphicCount - 1))
                            {
                                this.graphics += graphic;
                            }
                            else
                                this.graphics += graphic + ", ";
                        }
                    }
                    else
                        this.graphics = "No graphics found";
                }


                Log log;
                // The error log leaves out the graphic names even if a list was read.
                if (iError != V15NetError.NO_ERROR)
                {
                    log = new Log(iError.ToString(),
                    "MDC Get Graphic List",
                    System.Drawing.Color.LightPink,
                    timestamp,
                    name,
                    "Address: " + DisplayAddress.ToString());
                }
                else
                {
                    log = new Log("OK",
                    "MDC Get Graphic List",
                    System.Drawing.Color.LightGreen,
                    timestamp,
                    name,
                    "Address: " + DisplayAddress.ToString() + "\nGraphics: " + graphics);
                }
                this.FireLog(log);
            }

        }
    }
}
