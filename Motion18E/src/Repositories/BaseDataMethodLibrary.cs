using LogView.Logger;
using Microsoft.EntityFrameworkCore;
using Motion18E.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;

namespace Motion18E.Repositories
{
    public class BaseDataMethodLibrary
    {
        private static readonly ICommonLogger _logger;
        private const System.Reflection.BindingFlags PrivateFields = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;

        /// <summary>
        /// Every entity is read-only and keyless, each DbSet a table of its name, each private field a column of its name
        /// </summary>
        internal static void MapEntities(ModelBuilder modelBuilder)
        {
            foreach (var type in modelBuilder.Model.GetEntityTypes().Select(entity => entity.ClrType).ToList())
            {
                var entity = modelBuilder.Entity(type).HasNoKey();
                foreach (var field in type.GetFields(PrivateFields))
                    entity.Property(field.FieldType, field.Name).IsRequired(false);
            }
        }

        /// <summary>
        /// The entity's private field values as invariant-culture strings, in the order the fields are declared, null as empty
        /// </summary>
        internal static string[] FieldStrings(object entity)
            => entity.GetType().GetFields(PrivateFields)
                .OrderBy(field => field.MetadataToken)
                .Select(field => Convert.ToString(field.GetValue(entity), CultureInfo.InvariantCulture))
                .ToArray();

        internal static string FieldString(object entity, string fieldName)
            => Convert.ToString(entity.GetType().GetField(fieldName, PrivateFields).GetValue(entity), CultureInfo.InvariantCulture);

        /// <summary>
        /// The parameters grouped by their group: one ParameterInfo titled after the group, one ParameterList per parameter
        /// </summary>
        internal static List<ParameterInfo> ToParameterInfos(IEnumerable<object> parameters)
            => parameters.GroupBy(parameter => FieldString(parameter, "group")).Select(group => new ParameterInfo
            {
                Title = group.Key,
                Data = new ObservableCollection<ParameterList>(group.Select(parameter => new ParameterList
                {
                    Code = FieldString(parameter, "code"),
                    LongLabel = FieldString(parameter, "name"),
                    Description = [FieldString(parameter, "description")],
                    MinValue = FieldString(parameter, "minimum"),
                    MaxValue = FieldString(parameter, "maximum"),
                    DefaultValue = FieldString(parameter, "defaultValue"),
                    Fraction = FieldString(parameter, "decimals"),
                    UnitString = FieldString(parameter, "unit"),
                    LogicalAddress = FieldString(parameter, "index"),
                    ParaDataType = FieldString(parameter, "dataType"),
                }))
            }).ToList();
    }
}
