/*
 * Runs an external console program as a child process and talks to it with one-line text commands
 * on its redirected standard input, reading replies from its standard output. Each command reply
 * starts with a comma-separated status line whose first field "0" means success; any other value
 * makes the method throw, with a message taken from the second field. Larger payloads follow the
 * status line as a counted block of base64 characters, decoded as UTF-8 text and, for fiscal
 * objects and JPK documents, parsed into Object instances holding Property lists. Start must run
 * before any command, every command writes then reads on the shared process, and Stop asks the
 * child to quit.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Telnelix
{
    public class MemSerivice
    {
        /// <summary>
        /// Child process shared by every command; Stop sets it to null after the child exits or is
        /// killed.
        /// </summary>
        private System.Diagnostics.Process process;
        private String fileName;
        /// <summary>
        /// True once Start has launched the child; Stop clears it before sending "Quit".
        /// </summary>
        private bool processStarted;

        public MemSerivice(String fileName)
        {
            this.fileName = fileName;
        }

        /// <summary>
        /// Builds an exception message from a failed status line split on commas. A second field
        /// longer than one character is the message itself, e.g. "1,Bad path" gives "Bad path". A
        /// one-character field is instead a count of base64 characters that follow on standard
        /// output, e.g. "1,8" reads 8 characters and decodes them to UTF-8 text. Any other field
        /// count gives "Unknown error.".
        /// </summary>
        private String getError(String[] list)
        {
            if (list.Length != 2) return "Unknown error.";
            if (list[1].Length > 1) return list[1];

            // Reading exactly this many characters keeps the stream lined up for the next
            // command's status line.
            int length = Int32.Parse(list[1]);
            char[] buffer = new char[length];
            process.StandardOutput.ReadBlock(buffer, 0, length);
            byte[] decode = Convert.FromBase64CharArray(buffer, 0, length);
            return Encoding.UTF8.GetString(decode);
        }

        /// <summary>
        /// Launches the child with no window and both standard streams redirected, so commands and
        /// replies run through pipes. Returns what Process.Start reported.
        /// </summary>
        public Boolean Start()
        {
            process = new System.Diagnostics.Process();
            process.StartInfo.FileName = fileName;
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.RedirectStandardInput = true;
            process.StartInfo.RedirectStandardOutput = true;
            // Without EnableRaisingEvents the process never raises Exited.
            process.EnableRaisingEvents = true;
            // This adds the handlers subscribed to this class's Exited at this moment; handlers
            // added after Start are not forwarded, and with none subscribed nothing is added.
            process.Exited += Exited;
            processStarted = process.Start();
            return processStarted;
        }

        /// <summary>
        /// Returns true when there was nothing to stop or the child quit within 3000 ms of "Quit",
        /// and false when it had to be killed.
        /// </summary>
        public Boolean Stop()
        {
            bool result;

            if(!processStarted || process.HasExited)
            {
                result = true;
            }
            else
            {
                // Cleared before "Quit" is sent, so a second Stop call takes the early branch.
                processStarted = false;
                process.StandardInput.WriteLine("Quit");
                process.StandardInput.Flush();
                // Waits up to 3000 ms for the child to exit on its own before Kill is used.
                if(process.WaitForExit(3000))
                {
                    process = null;
                    result = true;
                }
                else
                {
                    process.Kill();
                    process = null;
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Raised when the child process exits, provided handlers were attached before Start.
        /// </summary>
        public event EventHandler Exited;

        /// <summary>
        /// Sends "OpenFMFile," plus the name, then checks the status line and reports failures
        /// through getError.
        /// </summary>
        public void OpenFMFile(string fileName)
        {
            // The command is written as raw UTF-8 bytes to the base stream, so the file name keeps
            // non-ASCII characters whatever encoding the writer uses; WriteLine then adds the line
            // terminator.
            byte[] buffer = Encoding.UTF8.GetBytes("OpenFMFile," + fileName);
            process.StandardInput.BaseStream.Write(buffer, 0, buffer.Length);
            process.StandardInput.WriteLine();
            process.StandardInput.Flush();
            String response = process.StandardOutput.ReadLine();

            String[] list = response.Split(',');
            if (!list[0].Equals("0")) throw new Exception(getError(list));
        }

        /// <summary>
        /// Close commands take the second field as the message directly and never read a counted
        /// base64 block.
        /// </summary>
        public void CloseFMFile()
        {
            process.StandardInput.WriteLine("CloseFMFile");
            process.StandardInput.Flush();
            String response = process.StandardOutput.ReadLine();

            String[] list = response.Split(',');
            if (!list[0].Equals("0")) throw new Exception(list.Length > 1 ? list[1] : "Unknown error.");
        }

        public void OpenPMFile(string fileName)
        {
            byte[] buffer = Encoding.UTF8.GetBytes("OpenPMFile," + fileName);
            process.StandardInput.BaseStream.Write(buffer, 0, buffer.Length);
            process.StandardInput.WriteLine();
            process.StandardInput.Flush();
            String response = process.StandardOutput.ReadLine();

            String[] list = response.Split(',');
            if (!list[0].Equals("0")) throw new Exception(getError(list));
        }

        public void ClosePMFile()
        {
            process.StandardInput.WriteLine("ClosePMFile");
            process.StandardInput.Flush();
            String response = process.StandardOutput.ReadLine();

            String[] list = response.Split(',');
            if (!list[0].Equals("0")) throw new Exception(list.Length > 1 ? list[1] : "Unknown error.");
        }

        /// <summary>
        /// Opens the card at the given path; on failure, codes 24 and 36 are turned into readable
        /// messages before getError runs.
        /// </summary>
        public void OpenSDCard(String path)
        {
            byte[] buffer = Encoding.UTF8.GetBytes("OpenSDCard," + path);
            process.StandardInput.BaseStream.Write(buffer, 0, buffer.Length);
            process.StandardInput.WriteLine();
            process.StandardInput.Flush();
            String response = process.StandardOutput.ReadLine();

            String[] list = response.Split(',');
            if (!list[0].Equals("0"))
            {
                if (list.Length > 1)
                {
                    // The replacement text is longer than one character, so getError returns it as
                    // it stands rather than reading a counted block.
                    if ("24".Equals(list[1])) list[1] = "Protected memory is empty.";
                    else if ("36".Equals(list[1])) list[1] = "Protected memory is damaged.";
                }
                throw new Exception(getError(list));
            }
        }

        public void CloseSDCard()
        {
            process.StandardInput.WriteLine("CloseSDCard");
            process.StandardInput.Flush();
            String response = process.StandardOutput.ReadLine();

            String[] list = response.Split(',');
            if (!list[0].Equals("0")) throw new Exception(list.Length > 1 ? list[1] : "Unknown error.");
        }

        /// <summary>
        /// On success the second field of the status line is parsed as the number; a success reply
        /// without that field throws on the index.
        /// </summary>
        public int GetFirstJpkNumber()
        {
            process.StandardInput.WriteLine("GetFirstJpkNumber");
            process.StandardInput.Flush();
            String response = process.StandardOutput.ReadLine();

            String[] list = response.Split(',');
            if (!list[0].Equals("0")) throw new Exception(list.Length > 1 ? list[1] : "Unknown error.");
            return Int32.Parse(list[1]);
        }

        public int GetLastJpkNumber()
        {
            process.StandardInput.WriteLine("GetLastJpkNumber");
            process.StandardInput.Flush();
            String response = process.StandardOutput.ReadLine();

            String[] list = response.Split(',');
            if (!list[0].Equals("0")) throw new Exception(list.Length > 1 ? list[1] : "Unknown error.");
            return Int32.Parse(list[1]);
        }

        public int GetNumberOfFiscalObjects()
        {
            process.StandardInput.WriteLine("GetNumberOfFiscalObjects");
            process.StandardInput.Flush();
            String response = process.StandardOutput.ReadLine();

            String[] list = response.Split(',');
            if (!list[0].Equals("0")) throw new Exception(list.Length > 1 ? list[1] : "Unknown error.");
            return Int32.Parse(list[1]);
        }


        /// <summary>
        /// Fetches the document numbered jpkNumber as a list of objects. The reply "0,n" is
        /// followed by n base64 characters; n of 0 gives an empty list.
        /// </summary>
        public List<Object> GetJpkDocument(int jpkNumber)
        {
            process.StandardInput.WriteLine(String.Format("GetJpkDocument,{0}", jpkNumber));
            process.StandardInput.Flush();
            String response = process.StandardOutput.ReadLine();
            // A closed output stream makes ReadLine return null, which is reported here rather
            // than failing in Split.
            if (response == null) throw new Exception("No response or protected memory is corrupted.");

            String[] list = response.Split(',');
            if (!list[0].Equals("0")) throw new Exception(list.Length > 1 ? list[1] : "Unknown error.");


            List<Object> result = new List<Object>();
            int length = Int32.Parse(list[1]);
            if (length > 0)
            {
                char[] buffer = new char[length];
                process.StandardOutput.ReadBlock(buffer, 0, length);
                byte[] decode = Convert.FromBase64CharArray(buffer, 0, length);

                String objectsDefinition = Encoding.UTF8.GetString(decode);
                // The decoded text holds records separated by ';', each
                // "Name,prop:value,prop:value". For example "A,x:#AQI=,y:" becomes object A with x
                // holding bytes 1 and 2, marked binary, and y empty.
                String[] objectDefinitions = objectsDefinition.Split(';');
                foreach (String objectDef in objectDefinitions)
                {
                    String[] objectDefs = objectDef.Split(',');
                    // Records with no comma, such as the empty text after a trailing ';', are
                    // skipped, so an object always has at least one property.
                    if (objectDefs.Length > 1)
                    {
                        Object obj = new Object();
                        obj.Name = objectDefs[0];
                        for (int i = 1; i < objectDefs.Length; i++)
                        {
                            // A property part with no ':' has no value field and throws
                            // IndexOutOfRangeException on the next line.
                            String[] valuePairs = objectDefs[i].Split(':');
                            if (valuePairs[1].Length > 0)
                            {
                                // A leading '#' marks the value as binary and is stripped before
                                // decoding; values without it are still base64-decoded into bytes.
                                Boolean binary = valuePairs[1][0] == '#';
                                obj.Properies.Add(
                                    new Property()
                                    {
                                        Name = valuePairs[0],
                                        Value = Convert.FromBase64String(binary ? valuePairs[1].Substring(1) : valuePairs[1]),
                                        ValueIsBinary = binary
                                    }
                                );
                            }
                            else
                            {
                                obj.Properies.Add(
                                    new Property()
                                    {
                                        Name = valuePairs[0],
                                        Value = new byte[0],
                                        ValueIsBinary = false
                                    }
                                );
                            }
                        }
                        result.Add(obj);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Same reply and property format as GetJpkDocument, but the payload is a single record
        /// with no ';' splitting and no check for a zero length.
        /// </summary>
        public Object GetFiscalObject(int number)
        {
            process.StandardInput.WriteLine(String.Format("GetFiscalObject,{0}", number));
            process.StandardInput.Flush();
            String response = process.StandardOutput.ReadLine();
            if (response == null) throw new Exception("No response or fiscal memory is corrupted.");

            String[] list = response.Split(',');
            if (!list[0].Equals("0")) throw new Exception(list.Length > 1 ? list[1] : "Unknown error.");

            // With a length of 0 the decoded text is empty, which yields an object named "" with
            // no properties.
            int length = Int32.Parse(list[1]);
            char[] buffer = new char[length];
            process.StandardOutput.ReadBlock(buffer, 0, length);
            byte[] decode = Convert.FromBase64CharArray(buffer, 0, length);

            String objectDefinition = Encoding.UTF8.GetString(decode);
            String[] objectDefs = objectDefinition.Split(',');
            Object result = new Object();
            result.Name = objectDefs[0];
            for (int i = 1; i < objectDefs.Length; i++)
            {
                String[] valuePairs = objectDefs[i].Split(':');
                if (valuePairs[1].Length > 0)
                {
                    Boolean binary = valuePairs[1][0] == '#';
                    result.Properies.Add(
                        new Property()
                        {
                            Name = valuePairs[0],
                            Value = Convert.FromBase64String(binary ? valuePairs[1].Substring(1) : valuePairs[1]),
                            ValueIsBinary = binary
                        }
                    );
                }
                else
                {
                    result.Properies.Add(
                        new Property()
                        {
                            Name = valuePairs[0],
                            Value = new byte[0],
                            ValueIsBinary = false
                        }
                    );
                }
            }
            return result;
        }

        /// <summary>
        /// Sends "ExportPMData," plus the target file name as UTF-8 and reports failures the same
        /// way as the open commands.
        /// </summary>
        public void ExportPMData(string fileName)
        {
            byte[] buffer = Encoding.UTF8.GetBytes("ExportPMData," + fileName);
            process.StandardInput.BaseStream.Write(buffer, 0, buffer.Length);
            process.StandardInput.WriteLine();
            process.StandardInput.Flush();
            String response = process.StandardOutput.ReadLine();

            String[] list = response.Split(',');
            if (!list[0].Equals("0")) throw new Exception(getError(list));
        }

        /// <summary>
        /// Unlike the other commands, the first reply line is only a character count with no status
        /// field.
        /// </summary>
        public void TestBigData()
        {
            process.StandardInput.WriteLine("TestBigData");
            process.StandardInput.Flush();

            int length = Int32.Parse(process.StandardOutput.ReadLine());

            Console.WriteLine(length);

            char[] buffer = new char[length];
            process.StandardOutput.ReadBlock(buffer, 0, length);
            byte[] decode = Convert.FromBase64CharArray(buffer, 0, length);

            // Prints each decoded byte from index 16777206 to the end; a shorter payload prints
            // nothing here.
            for (int i = 16777206; i < decode.Length; i++)
            {
                Console.WriteLine((int)decode[i]);
            }

            Console.WriteLine(decode.Length);
        }
    }
}
