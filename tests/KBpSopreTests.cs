/*
 * Tests KBpSopre end to end against BridgeService, hosted in-process over net.tcp. xUnit builds a
 * new instance for each test, so every test gets its own free port, host and client, and Dispose
 * tears both down. The service keeps one instance per session, so the user from Login and stored
 * values such as the company last across calls. PierdeSesion wipes that state.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.ServiceModel;
using KBpSopreBD;
using Midas;
using Xunit;

public class KBpSopreTests : IDisposable
{
    int puerto;
    ServiceHost host;
    KBpSopre kbp = new KBpSopre();
    object ownerData = "owner";
    object dataOut;
    string error;

    public KBpSopreTests()
    {
        // Binding to port 0 lets the OS pick a free loopback port, which is then released so the
        // host can take it.
        TcpListener libre = new TcpListener(IPAddress.Loopback, 0);
        libre.Start();
        puerto = ((IPEndPoint)libre.LocalEndpoint).Port;
        libre.Stop();
        host = KBpSopreWCF.Program.Abrir(puerto);
        kbp.Set_Appserver("localhost", puerto.ToString());
    }

    public void Dispose()
    {
        kbp.Dispose();
        host.Abort();
    }

    int Login(string usuario)
    {
        return kbp.ProgramLogin(new object[] { usuario }, out dataOut, out error);
    }

    void PierdeSesion()
    {
        // Reopening on the same port drops the server session and its stored user, while the
        // client keeps its address.
        host.Abort();
        host = KBpSopreWCF.Program.Abrir(puerto);
    }

    [Fact]
    public void ConectaYAutentica()
    {
        Assert.Equal(0, Login("ana"));
        Assert.Equal(new object[] { "ana" }, dataOut);
        Assert.Equal(1, Login(""));
        Assert.Equal("Usuario no informado", error);
    }

    [Fact]
    public void LeeRegistros()
    {
        Login("ana");
        int recsOut;
        object parametros = DBNull.Value;
        // The server joins provider, null command text, empty parameter list and user with bars,
        // giving "dspEmple|||ana", and recsOut echoes Count.
        object registros = ((IAppServer)kbp).AS_GetRecords("dspEmple", 5, out recsOut, 0, null, ref parametros, ref ownerData);
        Assert.Equal("dspEmple|||ana", registros);
        Assert.Equal(5, recsOut);
        Assert.Equal("", parametros);
    }

    [Fact]
    public void AplicaCambios()
    {
        int errores;
        byte[] delta = { 1, 2, 3 };
        // The server returns null and copies the delta into OwnerData, and the client is expected
        // to turn null into DBNull.Value.
        Assert.Equal(DBNull.Value, ((IAppServer)kbp).AS_ApplyUpdates("dspEmple", delta, -1, out errores, ref ownerData));
        Assert.Equal(0, errores);
        Assert.Equal(delta, ownerData);
    }

    [Fact]
    public void OtrasLlamadasDelProveedor()
    {
        Login("ana");
        IAppServer appServer = kbp;
        object parametros = "p";
        Assert.Equal("dspEmple|", appServer.AS_DataRequest("dspEmple", DBNull.Value));
        Assert.Equal("dspEmple|owner|ana", appServer.AS_GetParams("dspEmple", ref ownerData));
        Assert.Equal("dspEmple|fila|2", appServer.AS_RowRequest("dspEmple", "fila", 2, ref ownerData));
        appServer.AS_Execute("dspNomina", "update", ref parametros, ref ownerData);
        Assert.Equal("dspNomina|update|p", parametros);
        // Each provider is recorded once, in order of first use, so three dspEmple calls and one
        // dspNomina call give two names.
        Assert.Equal("dspEmple,dspNomina", appServer.AS_GetProviderNames());
    }

    [Fact]
    public void EjecutaSQL()
    {
        Login("ana");
        Assert.Equal(0, kbp.EjecutarSQL(new object[] { "select 1" }, out dataOut, out error));
        Assert.Equal(new object[] { "select 1", "ana" }, dataOut);
    }

    [Fact]
    public void GenericEnviaDBNullComoVacio()
    {
        // The server returns the array length, so 1 and [""] show DBNull sent as one empty string.
        Assert.Equal(1, kbp.Generic(DBNull.Value, out dataOut));
        Assert.Equal(new object[] { "" }, dataOut);
    }

    [Fact]
    public void BuscaFechaServidor()
    {
        Assert.InRange(kbp.BuscarFechaServidor(), DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
    }

    [Fact]
    public void BuscaPathsYActualizaSalidas()
    {
        kbp.ActualizarSalidas("NM001");
        kbp.BuscarPathProgramaArreglo(new object[] { "NM001", "NM002" }, "-p", "A", "ana", out dataOut);
        // The code stored by ActualizarSalidas comes back as the fifth element.
        Assert.Equal(new object[] { "NM001,NM002", "-p", "A", "ana", "NM001" }, dataOut);
    }

    [Fact]
    public void AsignaEmpresaYGeneraRMT()
    {
        kbp.AsignaEmpresa(new object[] { "7" });
        Assert.Equal(0, kbp.GenerarRMT(new object[] { "7" }));
        Assert.Equal(1, kbp.GenerarRMT(new object[] { "8" }));
    }

    [Fact]
    public void CalculosDeNomina()
    {
        Assert.Equal(0, kbp.CalValVari(new object[] { 1.5, 2, "3" }, out dataOut, out error));
        Assert.Equal(new object[] { 6.5 }, dataOut);
        Assert.Equal(0, kbp.CalRango(new object[] { 4, 1, 9 }, out dataOut, out error));
        Assert.Equal(new object[] { 1.0, 9.0 }, dataOut);
    }

    [Fact]
    public void EnviaCorreo()
    {
        Assert.Equal(0, kbp.EnviarCorreo(new object[] { "ana@kactus" }, out dataOut, out error));
        Assert.Equal(new object[] { "Correo enviado a ana@kactus" }, dataOut);
    }

    [Fact]
    public void FalloDelServidorLlegaComoCOMException()
    {
        // The server's FaultException is expected to arrive as a COMException with the same
        // message.
        COMException ex = Assert.Throws<COMException>(() => kbp.EjecutarSQL(new object[] { "" }, out dataOut, out error));
        Assert.Equal("EjecutarSQL: el texto SQL esta vacio", ex.Message);
    }

    [Fact]
    public void TrasPerderLaSesionReingresaYRepite()
    {
        Login("ana");
        PierdeSesion();
        // The client is expected to log in again with the remembered user and repeat the call, so
        // "ana" still appears.
        Assert.Equal(0, kbp.EjecutarSQL(new object[] { "select 1" }, out dataOut, out error));
        Assert.Equal(new object[] { "select 1", "ana" }, dataOut);
        PierdeSesion();
        int recsOut;
        object parametros = new object[] { "p" };
        Assert.Equal("dspEmple|sql|p|ana", ((IAppServer)kbp).AS_GetRecords("dspEmple", -1, out recsOut, 0, "sql", ref parametros, ref ownerData));
        PierdeSesion();
        // After a third loss, Generic is expected to fail instead, with the inactivity message at
        // the end.
        COMException ex = Assert.Throws<COMException>(() => kbp.Generic(new object[] { "a" }, out dataOut));
        Assert.EndsWith("El tiempo de inactividad ha sido superado, por favor ingrese nuevamente", ex.Message);
        kbp.Dispose();
    }

    [Fact]
    public void ProgramLoginSinServidor()
    {
        Login("ana");
        host.Abort();
        // With no host, ProgramLogin is still expected to return 0, with dataOut set to 0 and an
        // error text.
        Assert.Equal(0, Login("ana"));
        Assert.Equal(0, dataOut);
        Assert.NotEmpty(error);
    }

    [Fact]
    public void DisposeCierraElCanal()
    {
        kbp.Dispose();
        COMException ex = Assert.Throws<COMException>(() => kbp.BuscarFechaServidor());
        // Calls after Dispose are expected to fail with a COMException naming
        // ObjectDisposedException.
        Assert.StartsWith("System.ObjectDisposedException", ex.Message);
    }
}
