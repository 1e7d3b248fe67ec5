using System;

namespace Dranefen.FlickrServices
{
    /// <summary>
    /// Datos de la llamada con la que se guard&#243; una entidad en la cach&#233;.
    /// </summary>
    internal class CallDetails
    {
        public DateTime DateCalled;

        public CallDetails(DateTime dateCalled)
        {
            this.DateCalled = dateCalled;
        }
    }
}
