/*
 * Turns a sequence of objects into DataTable rows by reflection, with one column per public field
 * and property, or a single Value column when the element type is primitive. The constructor
 * caches the element type's members. ToDataTable clears the name-to-ordinal cache, lets AddColumns
 * fill it, and then hands each item to GetRowValues, which uses the cache to place each member
 * value at its column's index. GetRowValues therefore depends on AddColumns having run first for
 * the item's type.
 */
#pragma warning disable 1591

public sealed class ObjectTableMapper<T0>
{
    public ObjectTableMapper()
    {
        this.objectType = typeof(T0);
        this.fieldInfos = this.objectType.GetFields();
        this.propertyInfos = this.objectType.GetProperties();
        this.columnOrdinals = new global::System.Collections.Generic.Dictionary<string, int>();
    }

    /// <summary>
    /// Ordinals are cached by member name until the next ToDataTable call clears them. A name
    /// that is already cached is skipped. An existing column with the same name is reused and its
    /// type is kept.
    /// </summary>
    public global::System.Data.DataTable AddColumns(global::System.Data.DataTable dataSet, global::System.Type objType)
    {
        global::System.Reflection.FieldInfo[] fields = objType.GetFields();

        foreach (global::System.Reflection.FieldInfo fieldInfo in fields)
        {
            // Example: for a type with field Id and property Name, and a table that already holds
            // a Name column at ordinal 0, Id is added at ordinal 1 and Name maps to 0.
            if (!this.columnOrdinals.ContainsKey(fieldInfo.Name))
            {
                global::System.Data.DataColumn dataColumn = dataSet.Columns.Contains(fieldInfo.Name) ? dataSet.Columns[fieldInfo.Name] : dataSet.Columns.Add(fieldInfo.Name, fieldInfo.FieldType);
                this.columnOrdinals.Add(fieldInfo.Name, dataColumn.Ordinal);
            }
        }
        global::System.Reflection.PropertyInfo[] properties = objType.GetProperties();
        foreach (global::System.Reflection.PropertyInfo propertyinfo in properties)
        {
            if (!this.columnOrdinals.ContainsKey(propertyinfo.Name))
            {
                global::System.Data.DataColumn dataColumn = dataSet.Columns.Contains(propertyinfo.Name) ? dataSet.Columns[propertyinfo.Name] : dataSet.Columns.Add(propertyinfo.Name, propertyinfo.PropertyType);
                this.columnOrdinals.Add(propertyinfo.Name, dataColumn.Ordinal);
            }
        }
        return dataSet;
    }

    public global::System.Data.DataTable ToDataTable(global::System.Collections.Generic.IEnumerable<T0> data, global::System.Data.DataTable dataSet, global::System.Data.LoadOption? loadOption)
    {
        // Types such as int and double go to one Value column; string and decimal are not
        // primitive in reflection and take the member-mapping path.
        if (typeof(T0).IsPrimitive)
        {
            return this.ToDataTableFromPrimitives(data, dataSet, loadOption);
        }
        if (dataSet == null)
        {
            dataSet = new global::System.Data.DataTable(typeof(T0).Name);
        }
        // Cleared on every call, because otherwise AddColumns would skip names cached from an
        // earlier table and leave the new table without those columns.
        this.columnOrdinals.Clear();
        dataSet = this.AddColumns(dataSet, typeof(T0));
        // BeginLoadData suspends notifications, index upkeep and constraint checks until
        // EndLoadData, which re-checks constraints for the loaded rows.
        dataSet.BeginLoadData();
        foreach (T0 item in data)
        {
            if (loadOption.HasValue)
            {
                dataSet.LoadDataRow(this.GetRowValues(dataSet, item), loadOption.Value);
            }
            else
            {
                // Without a load option the row is loaded with its changes accepted; LoadDataRow
                // updates the row with matching primary key values if the table has a key, and
                // adds a new row otherwise.
                dataSet.LoadDataRow(this.GetRowValues(dataSet, item), true);
            }
        }
        dataSet.EndLoadData();
        return dataSet;
    }

    public object[] GetRowValues(global::System.Data.DataTable dataTable, T0 val)
    {
        global::System.Reflection.FieldInfo[] fields = this.fieldInfos;
        global::System.Reflection.PropertyInfo[] properties = this.propertyInfos;
        // An item of a derived type gets columns for its extra members added on the fly, and its
        // own member lists are used for this row only; a null item fails here when GetType is
        // called.
        if (val.GetType() != typeof(T0))
        {
            this.AddColumns(dataTable, val.GetType());
            fields = val.GetType().GetFields();
            properties = val.GetType().GetProperties();
        }
        // Sized to the current column count, so columns with no matching member on this item stay
        // null.
        object[] values = new object[dataTable.Columns.Count];
        for (int i = 0; i < fields.Length; i++)
        {
            global::System.Reflection.FieldInfo fieldInfo = fields[i];
            values[this.columnOrdinals[fieldInfo.Name]] = fieldInfo.GetValue(val);
        }
        for (int i = 0; i < properties.Length; i++)
        {
            global::System.Reflection.PropertyInfo propertyInfo = properties[i];
            values[this.columnOrdinals[propertyInfo.Name]] = propertyInfo.GetValue(val, null);
        }
        return values;
    }

    public global::System.Data.DataTable ToDataTableFromPrimitives(global::System.Collections.Generic.IEnumerable<T0> data, global::System.Data.DataTable dataSet, global::System.Data.LoadOption? loadOption)
    {
        if (dataSet == null)
        {
            dataSet = new global::System.Data.DataTable(typeof(T0).Name);
        }
        if (!dataSet.Columns.Contains("Value"))
        {
            dataSet.Columns.Add("Value", typeof(T0));
        }
        dataSet.BeginLoadData();
        using (global::System.Collections.Generic.IEnumerator<T0> enumerator = data.GetEnumerator())
        {
            // Sized once, before any row, so columns other than Value stay null in every row.
            object[] values = new object[dataSet.Columns.Count];
            while (enumerator.MoveNext())
            {
                T0 current = enumerator.Current;
                values[dataSet.Columns["Value"].Ordinal] = current;
                if (loadOption.HasValue)
                {
                    dataSet.LoadDataRow(values, loadOption.Value);
                }
                else
                {
                    dataSet.LoadDataRow(values, true);
                }
            }
        }
        dataSet.EndLoadData();
        return dataSet;
    }

    private global::System.Reflection.FieldInfo[] fieldInfos;

    private global::System.Collections.Generic.Dictionary<string, int> columnOrdinals;

    private global::System.Reflection.PropertyInfo[] propertyInfos;

    private global::System.Type objectType;
}
