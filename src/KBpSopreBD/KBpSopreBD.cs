/*
 * Exposes a COM-visible class that forwards each call from a COM client to a WCF service channel.
 * It converts between COM-style object arguments and the object[] arguments the service contract
 * expects. Set_Appserver must run first, because it stores the server and port and builds the
 * channel that every other method uses. ProgramLogin keeps its input so that InicializaServer can
 * later rebuild the channel and replay that login; some methods do this once after a connection
 * error or timeout and then repeat their call. Caught failures that are not retried are rethrown
 * as COMException, except in ProgramLogin, which reports connection errors through its return
 * value.
 */
using System;
using System.Runtime.InteropServices;
using Midas;
using System.ComponentModel.Design;
using KBpSopreBD.ServiceReference;
using System.ServiceModel;
using KactusDiscovery;

namespace KBpSopreBD
{
    /// <summary>
    /// COM identity of the interface; COM clients bound to it depend on this GUID staying the same.
    /// </summary>
    [Guid("A9CCD60C-C601-4423-8897-354B52A2EAD3")]
    [ComVisible(true)]
    public interface IKBpSopre
    {
        /// <summary>
        /// Must be called before any other member, since it creates the channel they all use;
        /// calling it again replaces the channel held by the object.
        /// </summary>
        void Set_Appserver(string servidor, string puerto);
        /// <summary>
        /// Returns the service's result code, and InicializaServer treats 1 as a failed login. On
        /// connection or timeout errors the implementation returns 0 with the message in p_txtError
        /// instead of throwing.
        /// </summary>
        int ProgramLogin(object p_data_in, out object p_data_out, out string p_txtError);
        /// <summary>
        /// pDataIN may be DBNull, which the implementation sends as a one-element array holding an
        /// empty string.
        /// </summary>
        int Generic(object pDataIN, out object pDataOUT);
        DateTime BuscarFechaServidor();
        void ActualizarSalidas(string pStCodProg);
        void BuscarPathProgramaArreglo(object pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object pDataOUT);
        int GenerarRMT(object pDataIN);
        void AsignaEmpresa(object pDataIN);
	    /// <summary>
	    /// pDataIN must be an object array. The implementation reconnects and repeats the call once
	    /// on a connection error or timeout.
	    /// </summary>
	    int EjecutarSQL(object pDataIN, out object pDataOUT, out string pStError);
        int CalValVari(object pDataIn, out object pDataOut, out string pStError);
        int CalRango(object pDataIn, out object pDataOut, out string pStError);
        int EnviarCorreo(object pDataIn, out object pDataOut, out string pStError);
    }

    /// <summary>
    /// AutoDual generates a class interface covering all public members, so COM clients also reach
    /// the IAppServer methods through it. The ProgId is the name COM clients use to create the
    /// object.
    /// </summary>
    [Guid("FB0FC4F3-E554-4122-BF1C-5FE06F1599C2")]
    [ProgId("KBpSopreBD.KBpSopre")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class KBpSopre : IKBpSopre, IAppServer, IDisposable
    {
        /// <summary>
        /// WCF channel created by Set_Appserver and replaced by InicializaServer. While it is null,
        /// every call fails inside its try block with a NullReferenceException, which the general
        /// handler wraps as a COMException.
        /// </summary>
        IBridgeService com;
        /// <summary>
        /// Text appended to the exception type name when a timeout, or in several methods a
        /// connection error, is reported instead of retried. It asks the user to sign in again
        /// after inactivity.
        /// </summary>
        string Message = "El tiempo de inactividad ha sido superado, por favor ingrese nuevamente";
        /// <summary>
        /// Input of the last ProgramLogin call, replayed by InicializaServer. If ProgramLogin has
        /// never run, a reconnect sends null as the login data.
        /// </summary>
        private object g_data_in;
        private object g_data_out;
        /// <summary>
        /// Error text from the replayed login; it becomes the COMException message when the replay
        /// returns 1.
        /// </summary>
        private string g_Txterror;
        /// <summary>
        /// Server and port are kept so InicializaServer can rebuild the channel against the same
        /// endpoint.
        /// </summary>
        private string g_servidor;
        private string g_puerto;

        /// <summary>
        /// Rebuilds the channel and replays the stored login before a failed call is repeated. The
        /// contract requires a session, so the new channel starts a new session on which the login
        /// runs again.
        /// </summary>
        void InicializaServer()
        {
            Set_Appserver(g_servidor, g_puerto);

            // Only a result of 1 counts as failure. ProgramLogin turns connection and timeout
            // errors into a return of 0, so those do not stop the caller's retry.
            if (ProgramLogin(g_data_in, out g_data_out, out g_Txterror) == 1)
            {
                throw new System.Runtime.InteropServices.COMException(g_Txterror);
            }
        }

        public void Set_Appserver(string servidor, string puerto)
        {
            g_servidor = servidor;
            g_puerto = puerto;

            // Only the wrapper's Channel is kept; every later call goes through com.
            com = new ServiceWrapper<IBridgeService>(servidor, puerto).Channel;
           
        }

        /// <summary>
        /// Forwards the update and reconnects once after either a CommunicationException or a
        /// TimeoutException. The retried call's result is returned the same way as the first
        /// attempt's result.
        /// </summary>
        public object AS_ApplyUpdates(String ProviderName, object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData)
        {
            object resultado;

            try
            {
                resultado = com.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, out ErrorCount, ref OwnerData);

                // A null reply becomes DBNull.Value, which COM interop marshals as a null variant
                // rather than an empty one.
                if (resultado == null)
                {
                    return DBNull.Value;
                }

                return resultado;
            }
            catch (System.ServiceModel.FaultException ex)
            {
                // FaultException derives from CommunicationException, so this handler has to come
                // first. That way service-side faults are reported without reconnecting.
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (CommunicationException)
            {
                // The retry runs inside the catch block. An exception from InicializaServer or
                // from the repeated call therefore escapes unwrapped rather than reaching the
                // handlers below.
                InicializaServer();
                resultado = com.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, out ErrorCount, ref OwnerData);

                if (resultado == null)
                {
                    return DBNull.Value;
                }

                return resultado;
            }
            catch (TimeoutException)
            {
                InicializaServer();
                resultado = com.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, out ErrorCount, ref OwnerData);

                if (resultado == null)
                {
                    return DBNull.Value;
                }

                return resultado;
            }
            catch (System.Exception ex)
            {
                // The type name is joined directly to the message, with no separator.
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
            }
        }

        /// <summary>
        /// Normalises CommandText and Params into the shapes the contract needs. It reconnects once
        /// on a connection error or timeout, like AS_ApplyUpdates.
        /// </summary>
        public object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object Params, ref object OwnerData)
        {
            CommandText = (CommandText == null) ? string.Empty : CommandText;
            // A DBNull Params becomes string.Empty here, and is then wrapped below as a
            // one-element array holding an empty string.
            Params = (Params is DBNull) ? string.Empty : Params;
            object[] pDataIN;

            // An object[] passes through unchanged. Any other value, for example the string "7",
            // is wrapped as a one-element array { "7" }.
            if (Params is object[] && !(Params is DBNull))
            {
                pDataIN = (object[])Params;
            }
            else
            {
                pDataIN = new object[1];
                pDataIN[0] = Params;
            }

            object Value;

            try
            {
                Value = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref pDataIN, ref OwnerData);
                // Params is reset to an empty string, so the caller never sees the array the
                // service returns through pDataIN.
                Params = string.Empty;

                return Value;
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (CommunicationException)
            {
                InicializaServer();
                Value = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref pDataIN, ref OwnerData);
                Params = string.Empty;

                return Value;
            }
            catch (TimeoutException)
            {
                InicializaServer();
                Value = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref pDataIN, ref OwnerData);
                Params = string.Empty;

                return Value;
            }
            catch (System.Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
            }
        }

        /// <summary>
        /// Retries only after a CommunicationException. A timeout is reported with the inactivity
        /// message instead.
        /// </summary>
        public object AS_DataRequest(String ProviderName, object Data)
        {
            object[] pDataIN;

            // The cast sits outside the try block. A value that is neither DBNull nor an object[]
            // therefore throws InvalidCastException straight to the caller.
            if (!(Data is DBNull))
            {
                pDataIN = (object[])Data;
            }
            else
            {
                pDataIN = new object[1];
                // DBNull is sent as a one-element array holding an empty string.
                pDataIN[0] = string.Empty;
            }

            try
            {
                return com.AS_DataRequest(ProviderName, pDataIN);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (CommunicationException)
            {
                InicializaServer();
                return com.AS_DataRequest(ProviderName, pDataIN);
            }
            catch (TimeoutException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + Message);
            }
            catch (Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
            }
        }

        /// <summary>
        /// Follows the AS_DataRequest pattern: reconnect and repeat once on a communication error,
        /// and report timeouts with the inactivity message.
        /// </summary>
        public object AS_GetProviderNames()
        {
            try
            {
                return com.AS_GetProviderNames();
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (CommunicationException)
            {
                InicializaServer();
                return com.AS_GetProviderNames();
            }
            catch (TimeoutException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + Message);
            }
            catch (System.Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
            }
        }

        /// <summary>
        /// Same retry pattern as AS_GetProviderNames. OwnerData is passed by reference, so the
        /// service's value reaches the COM caller.
        /// </summary>
        public object AS_GetParams(String ProviderName, ref object OwnerData)
        {
            try
            {
                return com.AS_GetParams(ProviderName, ref OwnerData);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (CommunicationException)
            {
                InicializaServer();
                return com.AS_GetParams(ProviderName, ref OwnerData);
            }
            catch (TimeoutException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + Message);
            }
            catch (System.Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
            }
        }

        /// <summary>
        /// Same retry pattern as AS_GetProviderNames; Row is passed through without conversion.
        /// </summary>
        public object AS_RowRequest(String ProviderName, object Row, int RequestType, ref object OwnerData)
        {
            try
            {
                return com.AS_RowRequest(ProviderName, Row, RequestType, ref OwnerData);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (CommunicationException)
            {
                InicializaServer();
                return com.AS_RowRequest(ProviderName, Row, RequestType, ref OwnerData);
            }
            catch (TimeoutException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + Message);
            }
            catch (System.Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
            }
        }

        /// <summary>
        /// Unlike the other IAppServer methods, it never reconnects. A communication error is
        /// rethrown as a COMException carrying only its own message.
        /// </summary>
        public void AS_Execute(String ProviderName, String CommandText, ref object Params, ref object OwnerData)
        {
            try
            {
                com.AS_Execute(ProviderName, CommandText, ref Params, ref OwnerData);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (CommunicationException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (TimeoutException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + Message);
            }
            catch (System.Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
            }
        }

        public int ProgramLogin(object p_data_in, out object p_data_out, out string p_txtError)
        {
            try
            {
                // Stored before the cast and the call, so InicializaServer can replay it even when
                // this attempt fails.
                this.g_data_in = p_data_in;
                Object[] data_in = (Object[])p_data_in;
                Object[] pDataOUT;
                // A local object[] is needed because an out argument must match the parameter type
                // exactly, and p_data_out is typed object.
                int resultado = com.ProgramLogin(data_in, out pDataOUT, out p_txtError);

                p_data_out = pDataOUT;
                return resultado;
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (CommunicationException ex)
            {
                // Connection errors are returned as data: p_data_out becomes the boxed integer 0,
                // p_txtError gets the exception message, and the result is 0.
                p_data_out = 0;
                p_txtError = ex.Message;
                return 0;
            }
            catch (TimeoutException ex)
            {
                p_data_out = 0;
                p_txtError = ex.Message;
                return 0;
            }
            catch (System.Exception ex)
            {
                // General errors carry only the message, without the type name used in the other
                // methods.
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
        }

        /// <summary>
        /// Never reconnects. Communication errors and timeouts both become COMExceptions with the
        /// inactivity message.
        /// </summary>
        public int Generic(object pDataIN, out object pDataOUT)
        {
            Object[] Datain;

            // DBNull becomes a one-element array holding an empty string. Any other value is cast
            // outside the try block, so a non-array value throws InvalidCastException unwrapped.
            if (pDataIN is DBNull)
            {
                Datain = new Object[1];
                Datain[0] = string.Empty;
            }
            else
            {
                Datain = (Object[])pDataIN;
            }

            try
            {
                object[] pOut;
                int resultado = com.Generic(Datain, out pOut);
                pDataOUT = pOut;
                return resultado;
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (CommunicationException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + Message);
            }
            catch (TimeoutException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + Message);
            }
            catch (System.Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
            }
        }

        /// <summary>
        /// Returns the service's DateTime unchanged and never reconnects. From here on, messages
        /// put two spaces between the type name and the text.
        /// </summary>
        public DateTime BuscarFechaServidor()
        {
            try
            {
                return com.BuscarFechaServidor();
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (CommunicationException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  "+ Message);
            }
            catch (TimeoutException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (System.Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }

        /// <summary>
        /// Forwards the program code as is. Failures of any kind become COMExceptions, with no
        /// reconnect.
        /// </summary>
        public void ActualizarSalidas(string pStCodProg)
        {
            try
            {
                com.ActualizarSalidas(pStCodProg);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (CommunicationException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (TimeoutException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (System.Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }

        /// <summary>
        /// The cast is inside the try block, so a non-array argument surfaces as a COMException
        /// that names InvalidCastException.
        /// </summary>
        public void BuscarPathProgramaArreglo(object pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object pDataOUT)
        {
            try
            {
                object[] pArrProgramaIn = (object[])pArrPrograma;
                object[] pOut;
                com.BuscarPathProgramaArreglo(pArrProgramaIn, pStParams, pStTipUsua, pStCodUsua, out pOut);
                // The local pOut is needed because an out object[] argument cannot bind directly
                // to the out object parameter.
                pDataOUT = pOut;
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (CommunicationException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (TimeoutException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (System.Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }

        /// <summary>
        /// Returns the service's integer result directly. The cast and the call share one try
        /// block, so a bad argument is reported as a COMException.
        /// </summary>
        public int GenerarRMT(object pDataIN)
        {
            try
            {
                Object[] Datain = (Object[])pDataIN;
                return com.GenerarRMT(Datain);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (CommunicationException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (TimeoutException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (System.Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }

        /// <summary>
        /// Same conversion and error handling as GenerarRMT, but with no return value.
        /// </summary>
        public void AsignaEmpresa(object pDataIN)
        {
            try
            {
                Object[] Datain = (Object[])pDataIN;
                com.AsignaEmpresa(Datain);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (CommunicationException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (TimeoutException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (System.Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }
        
        /// <summary>
        /// Like AS_ApplyUpdates, it reconnects and repeats once after a communication error or a
        /// timeout. The out values then come from the repeated call.
        /// </summary>
        public int EjecutarSQL(object pDataIN, out object pDataOUT, out string pStError)
        {
            Object[] Datain;
            Object[] pOut;
            int resultado;

            try
            {
                Datain = (Object[])pDataIN;
                resultado = com.EjecutarSQL(Datain, out pOut, out pStError);
                pDataOUT = pOut;

                return resultado;
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (CommunicationException)
            {
                InicializaServer();
                // The cast is repeated because C# does not treat Datain as definitely assigned
                // inside a catch block, since the try may fail before the assignment.
                Datain = (Object[])pDataIN;
                resultado = com.EjecutarSQL(Datain, out pOut, out pStError);

                pDataOUT = pOut;
                return resultado;
            }
            catch (TimeoutException)
            {
                InicializaServer();
                Datain = (Object[])pDataIN;
                resultado = com.EjecutarSQL(Datain, out pOut, out pStError);

                pDataOUT = pOut;
                return resultado;
            }
            catch (System.Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }
        
        /// <summary>
        /// Converts and forwards without any retry. The result code and error text come straight
        /// from the service.
        /// </summary>
        public int CalValVari(object pDataIn, out object pDataOut, out string pStError)
        {
            try
            {
                Object[] DataIn = (Object[])pDataIn;
                Object[] pOut;
                int resultado = com.CalValVari(DataIn, out pOut, out pStError);
                pDataOut = pOut;
                return resultado;
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (CommunicationException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (TimeoutException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (System.Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }
         
        /// <summary>
        /// Same conversion and no-retry handling as CalValVari.
        /// </summary>
        public int CalRango(object pDataIn, out object pDataOut, out string pStError)
        {
            try
            {
                Object[] DataIn = (Object[])pDataIn;
                Object[] pOut;
                int resultado = com.CalRango(DataIn, out pOut, out pStError);
                pDataOut = pOut;
                return resultado;
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (CommunicationException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (TimeoutException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (System.Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }
         
        /// <summary>
        /// Same conversion and no-retry handling as CalValVari.
        /// </summary>
        public int EnviarCorreo(object pDataIn, out object pDataOut, out string pStError)
        {
            try
            {
                Object[] DataIn = (Object[])pDataIn;
                Object[] pOut;
                int resultado = com.EnviarCorreo(DataIn, out pOut, out pStError);
                pDataOut = pOut;
                return resultado;
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (CommunicationException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (TimeoutException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (System.Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }
        
        public void Dispose()
        {
            if (com != null)
            {
                // A faulted channel is aborted, because calling Close on a faulted WCF channel
                // throws. Both casts assume the channel also implements IClientChannel.
                if (((IClientChannel)com).State == CommunicationState.Faulted)
                {
                    ((IClientChannel)com).Abort();
                }
                else
                {
                    ((IClientChannel)com).Close();
                }
            }
        }
    }
}
