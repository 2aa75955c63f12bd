// Does the part of the Delphi client, which creates KBpSopre through COM: Example.exe HOST PORT USER
using System;
using KBpSopreBD;
using Midas;

namespace Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            // The using block disposes the client once the calls are done.
            using (KBpSopre kbp = new KBpSopre())
            {
                // args[0] is the host and args[1] the port, as in the usage line above.
                kbp.Set_Appserver(args[0], args[1]);

                object dataOut;
                string error;
                int login = kbp.ProgramLogin(new object[] { args[2] }, out dataOut, out error);
                // A result of 0 prints the first item returned; any other result prints the error
                // text.
                Console.WriteLine("ProgramLogin: " + login + " " + (login == 0 ? ((object[])dataOut)[0] : error));
                Console.WriteLine("BuscarFechaServidor: " + kbp.BuscarFechaServidor());

                IAppServer appServer = kbp;
                int recsOut;
                object parametros = DBNull.Value;
                object ownerData = null;
                // Count -1 and DBNull parameters go to the server along with the provider name and
                // SQL text.
                object registros = appServer.AS_GetRecords("dspEmpleados", -1, out recsOut, 0, "select * from bi_emple", ref parametros, ref ownerData);
                Console.WriteLine("AS_GetRecords: " + registros + " (" + recsOut + ")");
            }
        }
    }
}
