/*
 * Custom attribute that keeps a file name and a resource name.
 */
using LogView.Logger;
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
