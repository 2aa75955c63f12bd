// Stand-in for the Kactus WCF application server: one instance per session, answering each call from what it received.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using KBpSopreBD.ServiceReference;

namespace KBpSopreWCF
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, IncludeExceptionDetailInFaults = true)]
    public class BridgeService : IBridgeService
    {
        string usuario;
        string empresa;
        string salida;
        List<string> proveedores = new List<string>();

        string Responder(string ProviderName, params object[] partes)
        {
            if (!proveedores.Contains(ProviderName))
            {
                proveedores.Add(ProviderName);
            }

            return ProviderName + "|" + string.Join("|", partes);
        }

        public object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData)
        {
            Responder(ProviderName);
            ErrorCount = 0;
            OwnerData = Delta;
            return null;
        }

        public object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object[] Params, ref object OwnerData)
        {
            RecsOut = Count;
            return Responder(ProviderName, CommandText, string.Join(",", Params), usuario);
        }

        public object AS_DataRequest(string ProviderName, object[] Data)
        {
            return Responder(ProviderName, string.Join(",", Data));
        }

        public object AS_GetProviderNames()
        {
            return string.Join(",", proveedores);
        }

        public object AS_GetParams(string ProviderName, ref object OwnerData)
        {
            return Responder(ProviderName, OwnerData, usuario);
        }

        public object AS_RowRequest(string ProviderName, object Row, int RequestType, ref object OwnerData)
        {
            return Responder(ProviderName, Row, RequestType);
        }

        public void AS_Execute(string ProviderName, string CommandText, ref object Params, ref object OwnerData)
        {
            Params = Responder(ProviderName, CommandText, Params);
        }

        public int ProgramLogin(object[] pDataIN, out object[] pDataOUT, out string pStError)
        {
            string usuarioIn = (pDataIN == null || pDataIN.Length == 0) ? null : Convert.ToString(pDataIN[0]);
            pDataOUT = null;

            if (string.IsNullOrEmpty(usuarioIn))
            {
                pStError = "Usuario no informado";
                return 1;
            }

            usuario = usuarioIn;
            pDataOUT = new object[] { usuario };
            pStError = string.Empty;
            return 0;
        }

        public int Generic(object[] pDataIN, out object[] pDataOUT)
        {
            pDataOUT = pDataIN;
            return pDataIN.Length;
        }

        public DateTime BuscarFechaServidor()
        {
            return DateTime.Now;
        }

        public void ActualizarSalidas(string pStCodProg)
        {
            salida = pStCodProg;
        }

        public void BuscarPathProgramaArreglo(object[] pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object[] pDataOUT)
        {
            pDataOUT = new object[] { string.Join(",", pArrPrograma), pStParams, pStTipUsua, pStCodUsua, salida };
        }

        public int GenerarRMT(object[] pDataIN)
        {
            return Equals(Convert.ToString(pDataIN[0]), empresa) ? 0 : 1;
        }

        public void AsignaEmpresa(object[] pDataIN)
        {
            empresa = Convert.ToString(pDataIN[0]);
        }

        public int EjecutarSQL(object[] pDataIN, out object[] pDataOUT, out string pStError)
        {
            string sql = Convert.ToString(pDataIN[0]);

            if (string.IsNullOrEmpty(sql))
            {
                throw new FaultException("EjecutarSQL: el texto SQL esta vacio");
            }

            pDataOUT = new object[] { sql, usuario };
            pStError = string.Empty;
            return 0;
        }

        public int CalValVari(object[] pDataIn, out object[] pDataOut, out string pStError)
        {
            pDataOut = new object[] { pDataIn.Sum(Convert.ToDouble) };
            pStError = string.Empty;
            return 0;
        }

        public int CalRango(object[] pDataIn, out object[] pDataOut, out string pStError)
        {
            pDataOut = new object[] { pDataIn.Min(Convert.ToDouble), pDataIn.Max(Convert.ToDouble) };
            pStError = string.Empty;
            return 0;
        }

        public int EnviarCorreo(object[] pDataIn, out object[] pDataOut, out string pStError)
        {
            pDataOut = new object[] { "Correo enviado a " + pDataIn[0] };
            pStError = string.Empty;
            return 0;
        }
    }
}
