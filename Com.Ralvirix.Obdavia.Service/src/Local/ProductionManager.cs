/*
 * Supplies the product list, read once from an XML resource embedded in this assembly, and looks
 * up a product by model name. The list is loaded by the static field initializer, so every
 * instance shares it and it is never reloaded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Com.Ralvirix.Obdavia.Machine;
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Service.Repositories.PaperSettings;
using Com.Ralvirix.Obdavia.Utility.Helper;
using log4net;
using System.Xml.Serialization;

namespace Com.Ralvirix.Obdavia.Service.Local
{
    public class ProductionManager : IProductionManager
    {
        private static readonly List<Production> _productionList = loadProductions();

        private static List<Production> loadProductions()
        {
            // The resource name is built from this assembly's own name plus the folder path of the
            // embedded file.
            var path = $"{Assembly.GetExecutingAssembly().GetName().Name}.Resource.MachineData.system1.dat";
            using (var reader = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream($"{path}")))
            {
                var serializedObj = XmlHelper.DeserializeFromMemory<ProductionObjSerialize>(reader.ReadToEnd());
                return serializedObj.Productions;
            }
        }

        /// <summary>
        /// Callers get a read-only wrapper, so they cannot change the shared list.
        /// </summary>
        public IEnumerable<Production> ProductionList { get { return _productionList.AsReadOnly(); } }

        public Production GetProduction(string modelName)
        {
            // Returns the first product, in resource order, whose Contains accepts the name, or
            // null when none does.
            return _productionList.FirstOrDefault(x => x.Contains(modelName));
        }
    }
}
