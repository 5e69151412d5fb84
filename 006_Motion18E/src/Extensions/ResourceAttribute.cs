using LogView.Logger;
using LogView.Logger.DialogLogger;
using Prism.Ioc;
using System;

namespace Motion18E.Extensions
{
    public class ResourceAttribute:Attribute
    {
       

        private string fileName;
        private string resourceName;
    }
}
