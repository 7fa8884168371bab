using System;
using System.Linq;

namespace belmeTix.AppCommon.Util
{
    /// <summary>
    /// Interface used to access settings from screenchecknd.settings_master and settings_detail
    /// This interface just provides the methods that the fluent api needs in order to control 
    /// the flow of execution
    /// </summary>
    public interface IDbSetting<ValueType>
    {
        /// <summary>
        /// Sets the default value that gets saved to the database if the setting is not stored
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        IDbSetting<ValueType> SetDefaultValue(ValueType value);

        /// <summary>
        /// Update the setting value in memory, does NOT save it to the database.  You must call the Save Method
        /// to update the value in the database
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        IDbSetting<ValueType> SetValue(ValueType value);

        /// <summary>
        /// Set a user friendly description of the setting
        /// </summary>
        /// <param name="description"></param>
        /// <returns></returns>
        IDbSetting<ValueType> SetDescription(string description);

        /// <summary>
        /// Read the setting value from the settings_master or settings_detail
        /// This does not save the setting to the database, you you have to call Save in order to update the value
        /// </summary>
        /// <returns></returns>
        ValueType Read();

        /// <summary>
        /// Save the setting to the database
        /// </summary>
        void Save();

        /// <summary>
        /// Indicate the the value is a complex object instead of a simple value type
        /// </summary>
        /// <returns></returns>
        IDbSetting<ValueType> ValueIsStoredAsJson();
    }

}
