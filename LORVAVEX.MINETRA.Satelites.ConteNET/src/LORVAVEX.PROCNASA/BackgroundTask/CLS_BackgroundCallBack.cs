using System;
using System.Data;
using System.Threading;

namespace LORVAVEX.PROCNASA.BackgroundTask
{
    /// <summary>Datos de un paso de un proceso en segundo plano.</summary>
    public class CLS_BackgroundResponseInfo
    {
        public string StepCustom { get; set; }
        public string StrValue { get; set; }
        public int IntValue { get; set; }
        public decimal DecimalValue { get; set; }
        public bool BoolValue { get; set; }
        public string MssgGral { get; set; }
        public string MssgDet { get; set; }
        public string MssgError { get; set; }
        public object Obj { get; set; }
        public DataTable TableValue { get; set; }
    }

    public class CLS_BackgroundResponse : EventArgs
    {
        public CLS_BackgroundResponseInfo Response { get; set; }
    }

    /// <summary>
    /// Ejecuta un hilo de trabajo y entrega sus avisos (GralCallBack) en el hilo que creó el
    /// objeto, para que los manejadores puedan tocar la pantalla.
    /// </summary>
    public class CLS_BackgroundCallBack
    {
        readonly SynchronizationContext context = SynchronizationContext.Current;
        readonly Thread owner = Thread.CurrentThread;

        public Thread ThreadToRun { get; private set; }

        public event EventHandler<CLS_BackgroundResponse> GralCallBack;

        public void RunMethod(Thread thread)
        {
            ThreadToRun = thread;
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public void FireEvent(CLS_BackgroundResponseInfo info)
        {
            CLS_BackgroundResponse response = new CLS_BackgroundResponse() { Response = info };
            if (context != null && Thread.CurrentThread != owner)
                context.Send(state => GralCallBack?.Invoke(this, response), null);
            else
                GralCallBack?.Invoke(this, response);
        }
    }
}
