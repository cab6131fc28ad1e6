/*
 * Drives an external converter process over redirected standard input and output, using a
 * line-based request and reply protocol. Start must run first. Each command writes one text line,
 * flushes, then reads one reply line split on commas; a first field of "0" means success, and
 * otherwise the second field carries the error. Replies that carry data give a character count in
 * the second field, after which exactly that many Base64 characters are read and decoded as UTF-8.
 * The JPK and fiscal-object readers turn that decoded text into Object records with Property
 * entries, and Stop asks the process to quit or kills it if it does not exit in time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;

namespace Telnelix{
    public class MemSerivice
    {
        /// <summary>
        /// Set to null by Stop, so any further command needs a fresh Start.
        /// </summary>
        private Process process;
        private string fileName;
        /// <summary>
        /// Set by Start and cleared by Stop before it sends Quit, so a second Stop returns true at
        /// once.
        /// </summary>
        private bool processStarted;

        public MemSerivice(string fileName)
        {
            this.fileName = fileName;
        }
        //-------------------------------------
        //getError - wew. metoda zwraca blad zapisany do standard output
        //gdy blad administratora zwraca tekst bledu, w przeciwnym razie odczytuje i dekoduje tresc bledu
        //-------------------------------------
        string getError(string[] list)
        {           
            // Only a two-field reply is decoded; anything else, such as an error text that itself
            // contained a comma, gives the generic message.
            if (list.Length == 2)
            {
                // A second field longer than one character is returned as the message text. A
                // single character is parsed as the length of a Base64 payload: for example, reply
                // "2,8" reads 8 more characters and decodes them to UTF-8, while a single
                // non-digit makes int.Parse throw FormatException.
                if (list[1].Length > 1)
                    return list[1];
                int len = int.Parse(list[1]);
                char[] buf = new char[len];
                // ReadBlock waits until len characters arrive or the stream ends, so the count
                // must match what the process writes.
                process.StandardOutput.ReadBlock(buf, 0, len);
                byte[] data = Convert.FromBase64CharArray(buf, 0, len);
                string result = Encoding.UTF8.GetString(data);
                return result;
            }
            return "Unknown error.";
        }

        //-------------------------------------
        //Start - metoda startuje proces MEM.CONV
        //-------------------------------------
        public bool Start(){
            process = new Process();
            process.StartInfo.FileName = this.fileName;
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.RedirectStandardInput = true;
            process.StartInfo.RedirectStandardOutput = true;
            // Process.Exited is only raised when this is true.
            process.EnableRaisingEvents = true;
            // This subscribes the delegate held by Exited at this moment, so handlers must be
            // attached to Exited before Start; later subscriptions are not forwarded.
            process.Exited += this.Exited;
            //Start procesu
            this.processStarted = process.Start();
            return this.processStarted;
        }
              

        //-------------------------------------
        //Stop - metoda stopuje proces MEM.CONV
        //-------------------------------------
        public bool Stop()
        {
             // Returns true without sending anything when Start never succeeded or the process has
             // already ended.
             if (this.processStarted==false || process.HasExited)
                   return true;
          
            this.processStarted = false;
            process.StandardInput.WriteLine("Quit");
            process.StandardInput.Flush();
            // Waits up to 3000 ms for the process to handle Quit; on timeout the process is killed
            // and false reports the forced stop.
            if (process.WaitForExit(3000)==false)
            {
                process.Kill();
                process = null;
                return false;
            }

            process = null;

            return true;

        }

        //-------------------------------------
        //OpenPMFile - metoda otwiera plik PM
        //-------------------------------------
        public void OpenPMFile(string fileName)
        {
            // The name is encoded as UTF-8 and written straight to the base stream, so non-ASCII
            // path characters reach the process as UTF-8 whatever encoding the StandardInput
            // writer uses. The writer's buffer is empty at this point because every command ends
            // with Flush.
            byte[] vs = Encoding.UTF8.GetBytes("OpenPMFile," + fileName);
            this.process.StandardInput.BaseStream.Write(vs, 0, vs.Length);
            // Ends the command line through the writer, after the raw bytes.
            this.process.StandardInput.WriteLine("");
            this.process.StandardInput.Flush();

            string[] l = this.process.StandardOutput.ReadLine().Split(',');
            // Opening errors go through getError so that an encoded message can be read; the close
            // and query methods use only the plain second field.
            if (l[0] != "0")
                throw new System.Exception(getError(l));
        }

        //-------------------------------------
        //ClosePMFile - metoda zamyka plik PM
        //-------------------------------------
        public void ClosePMFile()
        {
            this.process.StandardInput.WriteLine("ClosePMFile");
            this.process.StandardInput.Flush();
           
            string[] l = this.process.StandardOutput.ReadLine().Split(',');
            // Any reply whose first field is not "0" throws; a bare "1", for example, gives
            // "Unknown error.".
            if (l[0] != "0")
                throw new System.Exception((l.Length > 1) ? l[1] : "Unknown error.");
        }

        //-------------------------------------
        //OpenFMFile - metoda otwiera plik FM
        //-------------------------------------
        public void OpenFMFile(string fileName)
        {
            // Uses the same raw UTF-8 write as OpenPMFile, here for the FM file command.
            byte[] cmd = Encoding.UTF8.GetBytes("OpenFMFile," + fileName);
            this.process.StandardInput.BaseStream.Write(cmd, 0, cmd.Length);
            this.process.StandardInput.WriteLine("");
            this.process.StandardInput.Flush();

            string[] l = this.process.StandardOutput.ReadLine().Split(',');
            if (l[0] != "0")
                throw new System.Exception(getError(l));
        }

        //-------------------------------------
        //CloseFMFile - metoda zamyka plik FM
        //-------------------------------------
        public void CloseFMFile()
        {
            this.process.StandardInput.WriteLine("CloseFMFile");
            this.process.StandardInput.Flush();

            string[] l = this.process.StandardOutput.ReadLine().Split(',');
            if (l[0] != "0")
                throw new System.Exception((l.Length > 1) ? l[1] : "Unknown error.");
        }

        //-------------------------------------
        //GetNumberOfFiscalObjects - metoda pobiera dane o ilosci raportow dobowych
        //-------------------------------------
        public int GetNumberOfFiscalObjects()
        {
            this.process.StandardInput.WriteLine("GetNumberOfFiscalObjects");
            this.process.StandardInput.Flush();

            string[] l = this.process.StandardOutput.ReadLine().Split(',');
            if (l[0] != "0")
                throw new System.Exception((l.Length > 1) ? l[1] : "Unknown error.");

            // The count is the second field, so reply "0,12" returns 12; a missing field throws
            // IndexOutOfRangeException.
            return int.Parse(l[1]);
        }

        //-------------------------------------
        //GetFirstJpkNumber - metoda pobiera numer pierwszego JPK
        //-------------------------------------
        public int GetFirstJpkNumber()
        {
            // Same reply shape as GetNumberOfFiscalObjects: the number is the second field.
            this.process.StandardInput.WriteLine("GetFirstJpkNumber");
            this.process.StandardInput.Flush();

            string[] l = this.process.StandardOutput.ReadLine().Split(',');
            if (l[0] != "0")
                throw new System.Exception((l.Length > 1) ? l[1] : "Unknown error.");

            return int.Parse(l[1]);
        }

        //-------------------------------------
        //GetLastJpkNumber - metoda pobiera numer ostatniego JPK
        //-------------------------------------
        public int GetLastJpkNumber()
        {
            // Same reply shape as GetFirstJpkNumber.
            this.process.StandardInput.WriteLine("GetLastJpkNumber");
            this.process.StandardInput.Flush();

            string[] l = this.process.StandardOutput.ReadLine().Split(',');
            if (l[0] != "0")
                throw new System.Exception((l.Length > 1) ? l[1] : "Unknown error.");

            return int.Parse(l[1]);
        }

        //-------------------------------------
        //GetJpkDocument - metoda pobiera zawartosc jpk o numerze numer
        //-------------------------------------
        public List<Object> GetJpkDocument(int jpkNumber)
        {
            // The number is sent as text after a comma, for example "GetJpkDocument,5".
            this.process.StandardInput.WriteLine(string.Format("GetJpkDocument,{0}", jpkNumber));
            this.process.StandardInput.Flush();

            string[] l = this.process.StandardOutput.ReadLine().Split(',');
            if (l[0] != "0")
                throw new System.Exception((l.Length > 1) ? l[1] : "Unknown error.");

            List<Object> result = new List<Object>();
            // A size of 0 yields an empty list without reading anything further.
            int size = int.Parse(l[1]);
            if (size > 0)
            {
                char[] buf = new char[size];
                this.process.StandardOutput.ReadBlock(buf, 0, size);
                byte[] d = System.Convert.FromBase64CharArray(buf, 0, size);
                // The decoded text holds records separated by ';', each in the form
                // "Name,prop:value,...". Values are Base64, so they never contain ',', ';' or ':'.
                string[] l2 = Encoding.UTF8.GetString(d).Split(';');

                foreach (string s in l2)
                {
                    string[] l3 = s.Split(',');
                    // Records without a comma, such as the empty piece after a trailing ';', are
                    // skipped.
                    if (l3.Length > 1)
                    {
                        Object obj = new Object();
                        obj.Name = l3[0];
                        for (int i = 1; i < l3.Length; i++)
                        {
                            // Each property must contain ':'; without one, l4[1] throws
                            // IndexOutOfRangeException.
                            string[] l4 = l3[i].Split(':');
                            if (l4[1].Length > 0)
                            {
                                // A leading '#' marks binary data; it is stripped before decoding
                                // and sets ValueIsBinary. For example, "b:#AAE=" gives bytes 00 01
                                // flagged as binary, while "a:QQ==" gives the single byte 0x41
                                // with ValueIsBinary false.
                                bool vc = (l4[1][0] == '#');
                                obj.Properies.Add(new Property { Name = l4[0], Value = System.Convert.FromBase64String(vc ? l4[1].Substring(1) : l4[1]), ValueIsBinary = vc });
                            }
                            else
                            {
                                // An empty value after the colon becomes an empty array rather
                                // than being Base64-decoded.
                                obj.Properies.Add(new Property { Name = l4[0], Value = new byte[0], ValueIsBinary = false });
                            }
                        }

                        result.Add(obj);
                    }
                }
            }

            return result;

        }

        //-------------------------------------
        //GetFiscalObject - metoda pobiera obiekt raportu dobowego numer
        //-------------------------------------
        public Object GetFiscalObject(int number)
        {
            this.process.StandardInput.WriteLine(string.Format("GetFiscalObject,{0}", number));
            this.process.StandardInput.Flush();

            string[] l = this.process.StandardOutput.ReadLine().Split(',');
            if (l[0] != "0")
                throw new System.Exception((l.Length > 1) ? l[1] : "Unknown error.");

            // Unlike GetJpkDocument there is no size check here. A size of 0 decodes to empty text
            // and yields an Object whose Name is empty and which has no properties.
            int size = int.Parse(l[1]);
            char[] buf = new char[size];
            this.process.StandardOutput.ReadBlock(buf, 0, size);
            byte[] d = System.Convert.FromBase64CharArray(buf, 0, size);
            // Holds a single record, the name followed by comma-separated prop:value fields,
            // parsed the same way as one JPK record.
            string[] l2 = Encoding.UTF8.GetString(d).Split(',');

            Object result = new Object();
            result.Name = l2[0];

            for (int i = 1; i < l2.Length; i++)
            {
                string[] l3 = l2[i].Split(':');
                if (l3[1].Length > 0)
                {
                    bool vc = (l3[1][0] == '#');
                    result.Properies.Add(new Property { Name = l3[0], Value = System.Convert.FromBase64String(vc ? l3[1].Substring(1) : l3[1]), ValueIsBinary = vc });
                }
                else
                {
                    result.Properies.Add(new Property { Name = l3[0], Value = new byte[0], ValueIsBinary = false });
                }
            }

            return result;
        }

        /// <summary>
        /// Raised through the subscription made in Start, with the Process itself as the sender.
        /// </summary>
        public event EventHandler Exited;
    }
}
