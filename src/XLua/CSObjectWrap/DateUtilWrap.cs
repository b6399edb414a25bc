/*
 * Exposes the static members of DateUtil to Lua as a class table, so Lua scripts can call its date
 * and timestamp helpers, read five format-string constants and get or set the shared nowtimeStamp
 * value. __Register builds that table once per Lua state: it creates a callback delegate for each
 * bridge method, binds it under a Lua-visible name, adds the constants, and then closes the
 * registration. Each bridge method reads its arguments from the Lua stack by position, calls the
 * matching DateUtil member, and pushes one result back. Any C# exception is turned into a Lua
 * error, so Lua code can trap failures with pcall. DateTime values cross the boundary as
 * translator objects, while numbers, strings and booleans go as plain Lua values.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using System;
using XLua;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Holds only static members and is never instantiated for its own use; it exists to be named
    /// during xLua registration of DateUtil.
    /// </summary>
    public class DateUtilWrap
    {
        /// <summary>
        /// Each field caches the delegate for one bridge method. Holding it in a static field keeps
        /// it reachable for as long as native Lua code may call through the pointer. The null check
        /// before each creation means a second __Register call, for example for another Lua state,
        /// reuses the same delegate.
        /// </summary>
        private static XLua.LuaDLL.lua_CSFunction createInstanceFunc = null;
        private static XLua.LuaDLL.lua_CSFunction getCurrentDateFunc = null;
        private static XLua.LuaDLL.lua_CSFunction getCurrentDateTimeFunc = null;
        private static XLua.LuaDLL.lua_CSFunction getDataTimeStrFunc = null;
        private static XLua.LuaDLL.lua_CSFunction getCurrentDateTime2Func = null;
        private static XLua.LuaDLL.lua_CSFunction getCurrentDateTime5Func = null;
        private static XLua.LuaDLL.lua_CSFunction getCurrentMouthFunc = null;
        private static XLua.LuaDLL.lua_CSFunction getCurrentMouthDaysFunc = null;
        private static XLua.LuaDLL.lua_CSFunction getCurrentWeekFunc = null;
        private static XLua.LuaDLL.lua_CSFunction stampToDateTimeFunc = null;
        private static XLua.LuaDLL.lua_CSFunction stampToDateTime1Func = null;
        private static XLua.LuaDLL.lua_CSFunction getTimeStampFunc = null;
        private static XLua.LuaDLL.lua_CSFunction normalizeTimpstamp0Func = null;
        private static XLua.LuaDLL.lua_CSFunction getSecondStringFunc = null;
        private static XLua.LuaDLL.lua_CSFunction convertIntDateTimeFunc = null;
        private static XLua.LuaDLL.lua_CSFunction convertDateTimeIntFunc = null;
        private static XLua.LuaDLL.lua_CSFunction dateTimeToUnixTimestampFunc = null;
        private static XLua.LuaDLL.lua_CSFunction unixTimestampToDateTimeFunc = null;
        private static XLua.LuaDLL.lua_CSFunction getYearMouthDayFunc = null;
        private static XLua.LuaDLL.lua_CSFunction getNetStampFunc = null;
        private static XLua.LuaDLL.lua_CSFunction getNowTimeHoursFunc = null;
        private static XLua.LuaDLL.lua_CSFunction getBirthDayYearFunc = null;
        private static XLua.LuaDLL.lua_CSFunction getBirthDayAgeFunc = null;
        private static XLua.LuaDLL.lua_CSFunction getBirthDayAge2Func = null;
        /// <summary>
        /// Backs the nowtimeStamp getter; 36 is the matching setter, and both touch the same static
        /// field on DateUtil.
        /// </summary>
        private static XLua.LuaDLL.lua_CSFunction getNowtimeStampFunc = null;
        private static XLua.LuaDLL.lua_CSFunction setNowtimeStampFunc = null;

        /// <summary>
        /// Must run once for a Lua state before scripts use DateUtil. The object part comes first
        /// and the class part second, and all class members are added between BeginClassRegister
        /// and EndClassRegister.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
			// The translator tied to this Lua state is later needed by RegisterObject to push the
			// constant strings.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(DateUtil);
			// All four counts are zero and EndObjectRegister gets only nulls, so a DateUtil
			// instance made from Lua has no callable methods, fields or metamethods from this
			// wrap.
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0);
			
			Utils.EndObjectRegister(type, L, translator, null, null, 
			    null, null, null);

            // The constructor delegate must exist before BeginClassRegister, which takes it as the
            // function Lua calls when the class table is invoked, for example DateUtil().
            if (createInstanceFunc == null)
            {
                createInstanceFunc = new XLua.LuaDLL.lua_CSFunction(__CreateInstance);
            }

            // The getter and setter counts of 1 match the single nowtimeStamp property registered
            // near the end of this method.
            Utils.BeginClassRegister(type, L, createInstanceFunc, 29, 1, 1);
            if (getCurrentDateFunc == null)
            {
                getCurrentDateFunc = new XLua.LuaDLL.lua_CSFunction(_m_getCurrentDate_xlua_st_);
            }

            // CLS_IDX places the function in the class table, so Lua calls it with a dot, as in
            // DateUtil.getCurrentDate(). Calling it with a colon would push the class table as
            // argument 1 and shift every real argument by one.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getCurrentDate", getCurrentDateFunc);
            if (getCurrentDateTimeFunc == null)
            {
                getCurrentDateTimeFunc = new XLua.LuaDLL.lua_CSFunction(_m_getCurrentDateTime_xlua_st_);
            }

            Utils.RegisterFunc(L, Utils.CLS_IDX, "getCurrentDateTime", getCurrentDateTimeFunc);
            if (getDataTimeStrFunc == null)
            {
                getDataTimeStrFunc = new XLua.LuaDLL.lua_CSFunction(_m_getDataTimeStr_xlua_st_);
            }

            Utils.RegisterFunc(L, Utils.CLS_IDX, "getDataTimeStr", getDataTimeStrFunc);
            if (getCurrentDateTime2Func == null)
            {
                getCurrentDateTime2Func = new XLua.LuaDLL.lua_CSFunction(_m_getCurrentDateTime2_xlua_st_);
            }

            Utils.RegisterFunc(L, Utils.CLS_IDX, "getCurrentDateTime2", getCurrentDateTime2Func);
            if (getCurrentDateTime5Func == null)
            {
                getCurrentDateTime5Func = new XLua.LuaDLL.lua_CSFunction(_m_getCurrentDateTime5_xlua_st_);
            }

            Utils.RegisterFunc(L, Utils.CLS_IDX, "getCurrentDateTime5", getCurrentDateTime5Func);
            if (getCurrentMouthFunc == null)
            {
                getCurrentMouthFunc = new XLua.LuaDLL.lua_CSFunction(_m_getCurrentMouth_xlua_st_);
            }

            Utils.RegisterFunc(L, Utils.CLS_IDX, "getCurrentMouth", getCurrentMouthFunc);
            if (getCurrentMouthDaysFunc == null)
            {
                getCurrentMouthDaysFunc = new XLua.LuaDLL.lua_CSFunction(_m_getCurrentMouthDays_xlua_st_);
            }

            Utils.RegisterFunc(L, Utils.CLS_IDX, "getCurrentMouthDays", getCurrentMouthDaysFunc);
            if (getCurrentWeekFunc == null)
            {
                getCurrentWeekFunc = new XLua.LuaDLL.lua_CSFunction(_m_getCurrentWeek_xlua_st_);
            }

            Utils.RegisterFunc(L, Utils.CLS_IDX, "getCurrentWeek", getCurrentWeekFunc);
            if (stampToDateTimeFunc == null)
            {
                stampToDateTimeFunc = new XLua.LuaDLL.lua_CSFunction(_m_StampToDateTime_xlua_st_);
            }

            Utils.RegisterFunc(L, Utils.CLS_IDX, "StampToDateTime", stampToDateTimeFunc);
            if (stampToDateTime1Func == null)
            {
                stampToDateTime1Func = new XLua.LuaDLL.lua_CSFunction(_m_StampToDateTime1_xlua_st_);
            }

            Utils.RegisterFunc(L, Utils.CLS_IDX, "StampToDateTime1", stampToDateTime1Func);
            if (getTimeStampFunc == null)
            {
                getTimeStampFunc = new XLua.LuaDLL.lua_CSFunction(_m_GetTimeStamp_xlua_st_);
            }

            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetTimeStamp", getTimeStampFunc);
            if (normalizeTimpstamp0Func == null)
            {
                normalizeTimpstamp0Func = new XLua.LuaDLL.lua_CSFunction(_m_NormalizeTimpstamp0_xlua_st_);
            }

            Utils.RegisterFunc(L, Utils.CLS_IDX, "NormalizeTimpstamp0", normalizeTimpstamp0Func);
            if (getSecondStringFunc == null)
            {
                getSecondStringFunc = new XLua.LuaDLL.lua_CSFunction(_m_GetSecondString_xlua_st_);
            }

            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetSecondString", getSecondStringFunc);
            if (convertIntDateTimeFunc == null)
            {
                convertIntDateTimeFunc = new XLua.LuaDLL.lua_CSFunction(_m_ConvertIntDateTime_xlua_st_);
            }

            Utils.RegisterFunc(L, Utils.CLS_IDX, "ConvertIntDateTime", convertIntDateTimeFunc);
            if (convertDateTimeIntFunc == null)
            {
                convertDateTimeIntFunc = new XLua.LuaDLL.lua_CSFunction(_m_ConvertDateTimeInt_xlua_st_);
            }

            Utils.RegisterFunc(L, Utils.CLS_IDX, "ConvertDateTimeInt", convertDateTimeIntFunc);
            if (dateTimeToUnixTimestampFunc == null)
            {
                dateTimeToUnixTimestampFunc = new XLua.LuaDLL.lua_CSFunction(_m_DateTimeToUnixTimestamp_xlua_st_);
            }

            Utils.RegisterFunc(L, Utils.CLS_IDX, "DateTimeToUnixTimestamp", dateTimeToUnixTimestampFunc);
            if (unixTimestampToDateTimeFunc == null)
            {
                unixTimestampToDateTimeFunc = new XLua.LuaDLL.lua_CSFunction(_m_UnixTimestampToDateTime_xlua_st_);
            }

            Utils.RegisterFunc(L, Utils.CLS_IDX, "UnixTimestampToDateTime", unixTimestampToDateTimeFunc);
            if (getYearMouthDayFunc == null)
            {
                getYearMouthDayFunc = new XLua.LuaDLL.lua_CSFunction(_m_GetYearMouthDay_xlua_st_);
            }

            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetYearMouthDay", getYearMouthDayFunc);
            if (getNetStampFunc == null)
            {
                getNetStampFunc = new XLua.LuaDLL.lua_CSFunction(_m_GetNetStamp_xlua_st_);
            }

            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetNetStamp", getNetStampFunc);
            if (getNowTimeHoursFunc == null)
            {
                getNowTimeHoursFunc = new XLua.LuaDLL.lua_CSFunction(_m_GetNowTimeHours_xlua_st_);
            }

            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetNowTimeHours", getNowTimeHoursFunc);
            if (getBirthDayYearFunc == null)
            {
                getBirthDayYearFunc = new XLua.LuaDLL.lua_CSFunction(_m_GetBirthDayYear_xlua_st_);
            }

            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetBirthDayYear", getBirthDayYearFunc);
            if (getBirthDayAgeFunc == null)
            {
                getBirthDayAgeFunc = new XLua.LuaDLL.lua_CSFunction(_m_GetBirthDayAge_xlua_st_);
            }

            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetBirthDayAge", getBirthDayAgeFunc);
            if (getBirthDayAge2Func == null)
            {
                getBirthDayAge2Func = new XLua.LuaDLL.lua_CSFunction(_m_GetBirthDayAge2_xlua_st_);
            }

            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetBirthDayAge2", getBirthDayAge2Func);
			
            // These five constants are literal strings written into the class table here, not read
            // from DateUtil when the method runs. A change to a format on the C# side therefore
            // needs the same change in this wrap. In Lua, DateUtil.yyyyMMdd evaluates to
            // "yyyy-MM-dd".
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "yyyyMMdd", "yyyy-MM-dd");
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "HHmmss", "HH:mm:ss");
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "HHmm", "HH:mm");
            // The field names are squeezed forms of the formats, and the values are standard .NET
            // custom date format strings. Here DateUtil.yyyyMMdd_HHmmss is "yyyy/MM/dd HH:mm:ss",
            // while DateUtil.yyyyMMddHHmmss has no separators at all.
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "yyyyMMdd_HHmmss", "yyyy/MM/dd HH:mm:ss");
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "yyyyMMddHHmmss", "yyyyMMddHHmmss");
            if (getNowtimeStampFunc == null)
            {
                getNowtimeStampFunc = new XLua.LuaDLL.lua_CSFunction(_g_get_nowtimeStamp);
            }

            // Registering under CLS_GETTER_IDX rather than CLS_IDX makes nowtimeStamp read like a
            // field. Reading DateUtil.nowtimeStamp in Lua runs the getter and gives the current C#
            // value, not a copy taken at registration.
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "nowtimeStamp", getNowtimeStampFunc);
            if (setNowtimeStampFunc == null)
            {
                setNowtimeStampFunc = new XLua.LuaDLL.lua_CSFunction(_s_set_nowtimeStamp);
            }

            // With the setter registered, a Lua assignment such as DateUtil.nowtimeStamp = 0
            // writes straight into the C# static field. C# code reading it afterwards sees the Lua
            // value.
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "nowtimeStamp", setNowtimeStampFunc);

            // Closes the class table. Functions registered after this call would not land in it,
            // so every RegisterFunc and RegisterObject above has to stay before this line.
            Utils.EndClassRegister(type, L, translator);
        }

        
        /// <summary>
        /// The attribute marks the method as a callback that native Lua code calls through a
        /// function pointer. Ahead-of-time compiled platforms need this for every method handed to
        /// Lua in this file.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // When Lua calls the class table, the table itself arrives as argument 1. A count
                // of exactly 1 therefore means no constructor arguments, and that is the only
                // accepted form. DateUtil() succeeds, while DateUtil(5) has a count of 2 and falls
                // through to the error below.
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    DateUtil gen_ret = new DateUtil();
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                // The message includes the exception text and its stack trace, which is the only
                // detail Lua receives about the C# failure. The same pattern closes every bridge
                // method in this file.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached only when the argument count is not 1.
            return LuaAPI.luaL_error(L, "invalid arguments to DateUtil constructor!");
            
        }
        
        /// <summary>
        /// This and the other zero-argument wrappers never look at the stack, so extra Lua
        /// arguments are silently ignored. Each one returns 1 to tell Lua that exactly one result
        /// was pushed.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_getCurrentDate_xlua_st_(RealStatePtr L)
        {
            try {
                
                    
                    {
                        
                        string gen_ret = DateUtil.getCurrentDate(  );
                        LuaAPI.lua_pushstring(L, gen_ret);
                        
                        
                        
                        return 1;
                    }
                    
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_getCurrentDateTime_xlua_st_(RealStatePtr L)
        {
            try {
                
                    
                    {
                        
                        string gen_ret = DateUtil.getCurrentDateTime(  );
                        LuaAPI.lua_pushstring(L, gen_ret);
                        
                        
                        
                        return 1;
                    }
                    
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_getDataTimeStr_xlua_st_(RealStatePtr L)
        {
            try {
                
                    
                    {
                        // The argument count and type are not checked here. The first Lua argument
                        // is converted to a 64-bit integer and passed on, and any other arguments
                        // are ignored.
                        long _time = LuaAPI.lua_toint64(L, 1);
                        
                        string gen_ret = DateUtil.getDataTimeStr( _time );
                        LuaAPI.lua_pushstring(L, gen_ret);
                        
                        
                        
                        return 1;
                    }
                    
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_getCurrentDateTime2_xlua_st_(RealStatePtr L)
        {
            try {
                
                    
                    {
                        
                        string gen_ret = DateUtil.getCurrentDateTime2(  );
                        LuaAPI.lua_pushstring(L, gen_ret);
                        
                        
                        
                        return 1;
                    }
                    
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_getCurrentDateTime5_xlua_st_(RealStatePtr L)
        {
            try {
                
                    
                    {
                        
                        string gen_ret = DateUtil.getCurrentDateTime5(  );
                        LuaAPI.lua_pushstring(L, gen_ret);
                        
                        
                        
                        return 1;
                    }
                    
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_getCurrentMouth_xlua_st_(RealStatePtr L)
        {
            try {
                
                    
                    {
                        
                        // int results are pushed as Lua integers, and the same applies to
                        // getCurrentMouthDays and getCurrentWeek below.
                        int gen_ret = DateUtil.getCurrentMouth(  );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                        
                        
                        
                        return 1;
                    }
                    
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_getCurrentMouthDays_xlua_st_(RealStatePtr L)
        {
            try {
                
                    
                    {
                        
                        int gen_ret = DateUtil.getCurrentMouthDays(  );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                        
                        
                        
                        return 1;
                    }
                    
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_getCurrentWeek_xlua_st_(RealStatePtr L)
        {
            try {
                
                    
                    {
                        
                        int gen_ret = DateUtil.getCurrentWeek(  );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                        
                        
                        
                        return 1;
                    }
                    
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_StampToDateTime_xlua_st_(RealStatePtr L)
        {
            try {
                
                    
                    {
                        // The timestamp arrives as a Lua string, unlike getDataTimeStr, which
                        // takes a number. A Lua number passed here goes through lua_tostring
                        // first.
                        string _timeStamp = LuaAPI.lua_tostring(L, 1);
                        
                        long gen_ret = DateUtil.StampToDateTime( _timeStamp );
                        LuaAPI.lua_pushint64(L, gen_ret);
                        
                        
                        return 1;
                    }
                    
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_StampToDateTime1_xlua_st_(RealStatePtr L)
        {
            try {
                
                    
                    {
                        string _timeStamp = LuaAPI.lua_tostring(L, 1);
                        
                        string gen_ret = DateUtil.StampToDateTime1( _timeStamp );
                        LuaAPI.lua_pushstring(L, gen_ret);
                        
                        
                        return 1;
                    }
                    
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetTimeStamp_xlua_st_(RealStatePtr L)
        {
            try {
            
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                // DateUtil.GetTimeStamp has two overloads, and the choice rests on the argument
                // count and the Lua type. Exactly one argument of boolean type selects the bool
                // overload. GetTimeStamp(1) has count 1 but a number type, so it matches neither
                // branch.
                if(gen_param_count == 1&& LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TBOOLEAN)
                {
                    bool bflag = LuaAPI.lua_toboolean(L, 1);
                    
                        
                        {
                            
                            long gen_ret = DateUtil.GetTimeStamp( bflag );
                                LuaAPI.lua_pushint64(L, gen_ret);
                            
                            
                            
                            return 1;
                        }
                        
                    
                }
                // No arguments selects the parameterless overload. Because the count is tested
                // exactly, GetTimeStamp(true, 0) with a count of 2 also matches nothing.
                if(gen_param_count == 0)
                {
                    
                        
                        {
                            
                            long gen_ret = DateUtil.GetTimeStamp(  );
                                LuaAPI.lua_pushint64(L, gen_ret);
                            
                            
                            
                            return 1;
                        }
                        
                    
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached for every call shape that the two branches above did not accept.
            return LuaAPI.luaL_error(L, "invalid arguments to DateUtil.GetTimeStamp!");
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_NormalizeTimpstamp0_xlua_st_(RealStatePtr L)
        {
            try {
                
                    
                    {
                        long _time = LuaAPI.lua_toint64(L, 1);
                        
                        string gen_ret = DateUtil.NormalizeTimpstamp0( _time );
                        LuaAPI.lua_pushstring(L, gen_ret);
                        
                        
                        return 1;
                    }
                    
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetSecondString_xlua_st_(RealStatePtr L)
        {
            try {
                
                    
                    {
                        // The value goes to GetSecondString as an int, whereas the neighbouring
                        // timestamp helpers take 64-bit values.
                        int second = LuaAPI.xlua_tointeger(L, 1);
                        
                        string gen_ret = DateUtil.GetSecondString( second );
                        LuaAPI.lua_pushstring(L, gen_ret);
                        
                        
                        return 1;
                    }
                    
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ConvertIntDateTime_xlua_st_(RealStatePtr L)
        {
            try {
                // Unlike the wrappers above, this one needs the translator, because its DateTime
                // result is not a plain Lua value and has to be pushed as an object.
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                
                {
                    // Argument 1 is read as a Lua number, which becomes a double, and the
                    // resulting DateTime is handed back through the translator.
                    double d = LuaAPI.lua_tonumber(L, 1);
                    
                    System.DateTime gen_ret = DateUtil.ConvertIntDateTime( d );
                    // The DateTime reaches Lua as a translator object. It can later be passed back
                    // into ConvertDateTimeInt or DateTimeToUnixTimestamp, which read argument 1
                    // the same way.
                    translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ConvertDateTimeInt_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                
                {
                    // translator.Get converts argument 1 into a DateTime, so the value is expected
                    // to be one that came from the C# side, such as the result of
                    // ConvertIntDateTime. The result goes back to Lua as a plain number.
                    System.DateTime time;translator.Get(L, 1, out time);
                    
                    double gen_ret = DateUtil.ConvertDateTimeInt( time );
                    LuaAPI.lua_pushnumber(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_DateTimeToUnixTimestamp_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                
                {
                    // Takes the same kind of DateTime argument as ConvertDateTimeInt but returns a
                    // 64-bit integer instead of a double.
                    System.DateTime dateTime;translator.Get(L, 1, out dateTime);
                    
                    long gen_ret = DateUtil.DateTimeToUnixTimestamp( dateTime );
                        LuaAPI.lua_pushint64(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_UnixTimestampToDateTime_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                
                {
                    // Argument order matters here: the DateTime comes first and the timestamp
                    // second, matching the order DateUtil.UnixTimestampToDateTime takes them in.
                    System.DateTime target;translator.Get(L, 1, out target);
                    // Read from position 2, so a Lua call that passes only the timestamp puts it
                    // in the DateTime slot instead.
                    long timestamp = LuaAPI.lua_toint64(L, 2);
                    
                    System.DateTime gen_ret = DateUtil.UnixTimestampToDateTime( target, timestamp );
                    translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetYearMouthDay_xlua_st_(RealStatePtr L)
        {
            try {
                
                    
                    {
                        long timeStamp = LuaAPI.lua_toint64(L, 1);
                        
                        string gen_ret = DateUtil.GetYearMouthDay( timeStamp );
                        LuaAPI.lua_pushstring(L, gen_ret);
                        
                        
                        return 1;
                    }
                    
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetNetStamp_xlua_st_(RealStatePtr L)
        {
            try {
                
                    
                    {
                        
                        long gen_ret = DateUtil.GetNetStamp(  );
                        LuaAPI.lua_pushint64(L, gen_ret);
                        
                        
                        
                        return 1;
                    }
                    
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetNowTimeHours_xlua_st_(RealStatePtr L)
        {
            try {
                
                    
                    {
                        // Takes a 64-bit time and returns an int. As with the other
                        // single-argument wrappers, nothing checks that the argument is present.
                        long time = LuaAPI.lua_toint64(L, 1);
                        
                        int gen_ret = DateUtil.GetNowTimeHours( time );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                        
                        
                        
                        return 1;
                    }
                    
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetBirthDayYear_xlua_st_(RealStatePtr L)
        {
            try {
                
                    
                    {
                        // The birthday arrives as a string at position 1 and the reference
                        // timestamp as a 64-bit value at position 2. GetBirthDayAge below reads
                        // the same two positions but returns a boolean instead of an int.
                        string FB_BirthDay = LuaAPI.lua_tostring(L, 1);
                        long timestamp = LuaAPI.lua_toint64(L, 2);
                        
                        int gen_ret = DateUtil.GetBirthDayYear( FB_BirthDay, timestamp );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                        
                        
                        
                        return 1;
                    }
                    
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetBirthDayAge_xlua_st_(RealStatePtr L)
        {
            try {
                
                    
                    {
                        string FB_BirthDay = LuaAPI.lua_tostring(L, 1);
                        long timestamp = LuaAPI.lua_toint64(L, 2);
                        
                        bool gen_ret = DateUtil.GetBirthDayAge( FB_BirthDay, timestamp );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                        
                        
                        
                        return 1;
                    }
                    
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetBirthDayAge2_xlua_st_(RealStatePtr L)
        {
            try {
                
                    
                    {
                        // Both arguments are 64-bit values, read in the order timestamp first and
                        // birthday second. Swapping them in Lua passes the values in the wrong
                        // order, with no error raised here.
                        long _timestamp = LuaAPI.lua_toint64(L, 1);
                        long _birthDay = LuaAPI.lua_toint64(L, 2);
                        
                        bool gen_ret = DateUtil.GetBirthDayAge2( _timestamp, _birthDay );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                        
                        
                        
                        return 1;
                    }
                    
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_nowtimeStamp(RealStatePtr L)
        {
            try {
                
			    // Reads the static field each time Lua accesses DateUtil.nowtimeStamp, so it
			    // reflects any change made by C# or by the setter below.
			    LuaAPI.lua_pushint64(L, DateUtil.nowtimeStamp);
			
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // One value was pushed. The return sits after the try block because only the catch
            // path returns early.
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_nowtimeStamp(RealStatePtr L)
        {
            try {
                
			    // The assigned Lua value is taken from position 1 and converted to a 64-bit
			    // integer before it is stored. That value is shared by every caller of
			    // DateUtil.nowtimeStamp, C# and Lua alike.
			    DateUtil.nowtimeStamp = LuaAPI.lua_toint64(L, 1);
			
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // A setter pushes nothing, so it reports zero results to Lua.
            return 0;
        }
    }
}
