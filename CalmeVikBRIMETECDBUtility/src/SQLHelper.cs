/*
 * Wraps one shared OLE DB connection in static helpers that run queries, commands, scalars and
 * readers against it, with an optional progress mode. Connect(string) or ReConnect must run first,
 * since they create the connection together with a DBProxy whose Completed event feeds
 * DBCompleted. Every execute method reopens the connection if it is closed before building its
 * command. Calling SetOpenDBTime arms a one-shot flag, so the next ExecuteDataTable or
 * ExecuteNonQuery runs its work through DBProxy. DBProxy executes that work on a background thread
 * while the calling thread steps through progress values and waits for the result.
 */
namespace CalmeVik.BRIMETEC.DBUtility
{
    using System;
    using System.Data;
    using System.Data.OleDb;
    using System.Runtime.CompilerServices;

    public sealed class SQLHelper
    {
        /// <summary>
        /// ReConnect uses this as is, and each Connect(string) call replaces it; the shown code
        /// never fills the {0} and {1} placeholders, so a complete string must be stored before
        /// connecting.
        /// </summary>
        public static  string ConnectionStringLocalTransaction = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Jet OLEDB:Database Password={1}";
        /// <summary>
        /// Created alongside conn while conn is still null, with DBCompeling subscribed to its
        /// Completed event; until then SetProccess and SetOpenDBTime change no proxy settings.
        /// </summary>
        private static DBProxy dbProxy = null;
        /// <summary>
        /// One-shot switch: SetOpenDBTime sets it, and it is cleared by the next ExecuteDataTable
        /// or ExecuteNonQuery that takes the proxy path, or by a failing ExecuteDataTable;
        /// ExecuteScalar and ExecuteReader ignore it and leave it set.
        /// </summary>
        private static bool IsUsedProxy = false;
        /// <summary>
        /// The single connection behind every method; it is never set back to null, so after Close
        /// the next Connect(string) or ReConnect reuses the same object.
        /// </summary>
        private static OleDbConnection conn = null;
        /// <summary>
        /// In seconds, as CommandTimeout takes them; it is read when each command is built, so
        /// SetCmdTime affects only later calls.
        /// </summary>
        private static int intCmdTimeOut = 60;
        /// <summary>
        /// Last progress value forwarded to DBCompleted; it starts at 0, so a first report of 0 is
        /// not forwarded.
        /// </summary>
        private static int curProccValue = 0;
        private static SQLHelper.DBCompletedEventHandler dbCompleted;

        /// <summary>
        /// 数据库操作完成
        /// </summary>
        public static event SQLHelper.DBCompletedEventHandler DBCompleted
        {
            // Synchronized on a static accessor locks on the SQLHelper type, so concurrent add and
            // remove calls don't overwrite each other's combined delegate.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                dbCompleted = (SQLHelper.DBCompletedEventHandler) Delegate.Combine(dbCompleted, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                dbCompleted = (SQLHelper.DBCompletedEventHandler) Delegate.Remove(dbCompleted, value);
            }
        }

        /// <summary>
        /// 设置查询超时时间。
        /// </summary>
        /// <param name="time"></param>
        public static void SetCmdTime(int time)
        {
            intCmdTimeOut = time;
        }
        /// <summary>
        /// 设置进度参数
        /// </summary>
        /// <param name="min">进度开始值</param>
        /// <param name="max">进度结束值</param>
        public static void SetProccess(int min, int max)
        {
            // The values are dropped until Connect(string) or ReConnect has created the proxy;
            // CurrProgress later needs max greater than min.
            if (dbProxy != null)
            {
                dbProxy.MaxProgress = max;
                dbProxy.MinProgress = min;
            }
        }
        /// <summary>
        /// 设置进度的最高允许时间，代表完成打开数据库操作所允许的最高时间
        /// </summary>
        /// <param name="time">进度总时间(单位:s)</param>
        public static void SetOpenDBTime(int time)
        {
            if (dbProxy != null)
            {
                dbProxy.TimeUsed = time;
            }
            // The flag is set even when no proxy exists yet, so the next ExecuteDataTable or
            // ExecuteNonQuery is routed to the proxy.
            IsUsedProxy = true;
        }

        /// <summary>
        /// 进度操作的完成代理
        /// </summary>
        /// <param name="value"></param>
        public delegate void DBCompletedEventHandler(int value);

        /// <summary>
        /// 强制重新打开数据库
        /// </summary>
        /// <returns></returns>
        public static bool ReConnect()
        {
            try
            {
                // The first call creates the proxy and the connection together; later calls close
                // the existing connection first, because ConnectionString can only be changed
                // while the connection is closed.
                if (conn == null)
                {
                    dbProxy = new DBProxy();
                    dbProxy.Completed += new DBProxy.RunProgressEventHandler(SQLHelper.DBCompeling);
                    conn = new OleDbConnection(ConnectionStringLocalTransaction);
                }
                else
                {
                    conn.Close();
                    conn.ConnectionString = ConnectionStringLocalTransaction;
                }
                conn.Open();
                if (conn.State == System.Data.ConnectionState.Open) return true;

            }
            catch { }
            // Reached when Open left the connection in another state or when any exception was
            // swallowed above; the caller gets no detail.
            return false;
        }

        /// <summary>
        /// Reopens only from the Closed state, e.g. after a reader opened with CloseConnection has
        /// been closed; it throws if conn is still null because neither Connect(string) nor
        /// ReConnect has run.
        /// </summary>
        static void Connect()
        {
            if (conn.State == System.Data.ConnectionState.Closed) conn.Open();
        }

        /// <summary>
        /// 打开数据库
        /// </summary>
        /// <param name="strConn">数据库连接字符串</param>
        /// <returns>true/false</returns>
        public static bool Connect(string strConn)
        {

            try
            {
                // Stored before anything can fail, so a later ReConnect retries this string even
                // when this call returns false.
                ConnectionStringLocalTransaction = strConn;
                if (conn == null)
                {
                    dbProxy = new DBProxy();
                    dbProxy.Completed += new DBProxy.RunProgressEventHandler(SQLHelper.DBCompeling);
                    conn = new OleDbConnection(ConnectionStringLocalTransaction);
                }
                else
                {
                    conn.Close();
                    conn.ConnectionString = ConnectionStringLocalTransaction;
                }
                conn.Open();
                if (conn.State == System.Data.ConnectionState.Open) return true;
                
            }
            catch { }
            return false;
        }

        /// <summary>
        /// 执行数据库查询,并将查询结果返回
        /// </summary>
        /// <param name="cmdText">查询字符串.</param>
        /// <returns></returns>
        public static DataTable ExecuteDataTable(string cmdText)
        {
            try
            {
                Connect();
                OleDbCommand cmd = new OleDbCommand(cmdText, conn);
                cmd.CommandTimeout = intCmdTimeOut;
                cmd.CommandType = CommandType.Text;
                DataTable dtb = new DataTable();
                OleDbDataAdapter oleDa = new OleDbDataAdapter(cmd);
                if (IsUsedProxy)
                {
                    // The proxy path runs the fill on a worker thread and reports progress; a
                    // failure shows a message box and is then thrown from Fill.
                    dbProxy.Fill(dtb, oleDa);
                    IsUsedProxy = false;
                }
                else
                {
                    oleDa.Fill(dtb);
                }
                return dtb;
            }
            catch (Exception ex)
            {
                // Resetting here keeps a failed proxy call from routing the next query through the
                // proxy; the new exception carries only the message, with no inner exception.
                IsUsedProxy = false;
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// 执行数据库查询,并将查询结果返回
        /// </summary>
        /// <param name="cmdText">SQL语句</param>
        /// <param name="commandParameters">参数</param>
        /// <returns></returns>
        public static DataTable ExecuteDataTable(string cmdText, params OleDbParameter[] commandParameters)
        {

            try
            {
                Connect();
                OleDbCommand cmd = new OleDbCommand(cmdText, conn);
                cmd.CommandTimeout = intCmdTimeOut;
                cmd.CommandType = CommandType.Text;
                // An explicit null array, as opposed to passing no arguments, is accepted and adds
                // nothing.
                if (commandParameters != null)
                {
                    cmd.Parameters.AddRange(commandParameters);
                }
                DataTable dtb = new DataTable();
                OleDbDataAdapter oleDa = new OleDbDataAdapter(cmd);
                if (IsUsedProxy)
                {
                    dbProxy.Fill(dtb, oleDa);
                    IsUsedProxy = false;
                }
                else
                {
                    oleDa.Fill(dtb);
                }
                // Detaching the parameters lets the caller reuse the same OleDbParameter objects
                // in another command, since a parameter can belong to only one collection at a
                // time.
                cmd.Parameters.Clear();
                return dtb;
            }
            catch (Exception ex)
            {
                IsUsedProxy = false;
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 执行Sql语句
        /// </summary>
        /// <param name="cmdType">命令类型</param>
        /// <param name="cmdText">T-Sql语句 如 Select * from Order</param>
        /// <param name="commandParameters">数据库字段参数 可以为空</param>
        /// <returns>影响的行数</returns>
        public static int ExecuteNonQuery(CommandType cmdType, string cmdText, params OleDbParameter[] commandParameters)
        {
            Connect();
            OleDbCommand cmd = new OleDbCommand();
            cmd.CommandTimeout = intCmdTimeOut;
            PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);
            int val = -1;
            // Through the proxy, a failing command shows a message box and returns -5 instead of
            // throwing, and a wait beyond roughly 200 seconds throws; the direct path throws the
            // provider's exception.
            if (IsUsedProxy)
            {
                val = dbProxy.ExecuteNonQuery(cmd);
                IsUsedProxy = false;
            }
            else
            {               
                   val = cmd.ExecuteNonQuery();                
            }
            cmd.Parameters.Clear();
            return val;
        }
      

        /// <summary>
        /// 执行数据库 
        /// </summary>
        /// <param name="cmdText">要执行的语句</param>
        /// <returns>影响的行数</returns>
        public static int ExecuteNonQuery(string cmdText)
        {
            Connect();
            OleDbCommand cmd = new OleDbCommand(cmdText, conn);
            cmd.CommandTimeout = intCmdTimeOut;
            int val = -1;
            if (IsUsedProxy)
            {
                val = dbProxy.ExecuteNonQuery(cmd);
                IsUsedProxy = false;
            }
            else
            {
                val = cmd.ExecuteNonQuery();  
            }
            // No parameters are attached, so unlike the other overloads there is nothing to clear.
            return val;
            
        }

        /// <summary>
        /// 在事务中执行Sql语句。
        /// </summary>
        /// <param name="trans">一个有效的事务</param>
        /// <param name="cmdType">命令类型</param>
        /// <param name="cmdText">T-Sql语句 如 Select * from Order</param>
        /// <param name="commandParameters">数据库字段参数 可以为空</param>
        /// <returns>影响的行数</returns>
        public static int ExecuteNonQuery(OleDbTransaction trans, CommandType cmdType, string cmdText, params OleDbParameter[] commandParameters)
        {
            // This still checks the shared conn, while the command itself runs on
            // trans.Connection.
            Connect();
            OleDbCommand cmd = new OleDbCommand();
            cmd.CommandTimeout = intCmdTimeOut;
            // trans must not be null, since trans.Connection is read before anything else uses it.
            PrepareCommand(cmd, trans.Connection, trans, cmdType, cmdText, commandParameters);
            int val = -1;
            if (IsUsedProxy)
            {
                val = dbProxy.ExecuteNonQuery(cmd);
                IsUsedProxy = false;
            }
            else
            {
                val = cmd.ExecuteNonQuery();
            }
            cmd.Parameters.Clear();
            return val;
        }

        /// <summary>
        /// 使用已经存在的数据库连接 来执行数据库操作
        /// </summary>
        /// <param name="connectionString">未使用</param>
        /// <param name="cmdType"></param>
        /// <param name="cmdText"></param>
        /// <param name="commandParameters"></param>
        /// <returns></returns>
        public static OleDbDataReader ExecuteReader(string connectionString, CommandType cmdType, string cmdText, params OleDbParameter[] commandParameters)
        {
            Connect();
            OleDbCommand cmd = new OleDbCommand();
            cmd.CommandTimeout = intCmdTimeOut;
            PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);
            // CloseConnection ties the shared connection to this reader: closing the reader closes
            // conn, and the next call's Connect() reopens it.
            OleDbDataReader rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
            cmd.Parameters.Clear();
            return rdr;
        }

        /// <summary>
        /// 使用已经存在的数据库连接查询 并且将第一条操作返回
        /// </summary>
        /// <param name="connectionString">未使用</param>
        /// <param name="cmdType"></param>
        /// <param name="cmdText"></param>
        /// <param name="commandParameters"></param>
        /// <returns></returns>
        public static object ExecuteScalar(string connectionString, CommandType cmdType, string cmdText, params OleDbParameter[] commandParameters)
        {
            Connect();
            OleDbCommand cmd = new OleDbCommand();
            cmd.CommandTimeout = intCmdTimeOut;
            PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);
            // Returns the first column of the first row, or null when there are no rows; this
            // overload never goes through the proxy.
            object val = cmd.ExecuteScalar();
            cmd.Parameters.Clear();
            return val;
        }

        /// <summary>
        /// The conn parameter hides the static field: Connect() opens the shared connection, while
        /// the passed connection, possibly a transaction's, is assigned to the command.
        /// </summary>
        static void PrepareCommand(OleDbCommand cmd, OleDbConnection conn, OleDbTransaction trans, CommandType cmdType, string cmdText, OleDbParameter[] cmdParms)
        {
            Connect();
            cmd.Connection = conn;
            cmd.CommandText = cmdText;

            // Only a non-null transaction is assigned, so commands outside a transaction keep a
            // null Transaction.
            if (trans != null)
                cmd.Transaction = trans;

            cmd.CommandType = cmdType;

            
            // Parameters are added one at a time, and a null array adds none.
            if (cmdParms != null) 
            {
                foreach (OleDbParameter parm in cmdParms)
                {
                    cmd.Parameters.Add(parm);
                }
            }
        }

        /// <summary>
        /// 关闭打开的类
        /// </summary>
        public static void Close()
        {
            // This throws if no connection was ever created; afterwards conn still refers to the
            // disposed object.
            conn.Close();
            conn.Dispose();
        }

        #region ExecuteScalar
        /// <summary>
        /// 执行数据库 
        /// </summary>
        /// <param name="cmdType"></param>
        /// <param name="cmdText"></param>
        /// <param name="commandParameters"></param>
        /// <returns></returns>
        public static object ExecuteScalar(CommandType cmdType, string cmdText, params OleDbParameter[] commandParameters)
        {
            Connect();
            OleDbCommand cmd = new OleDbCommand();
            cmd.CommandTimeout = intCmdTimeOut;
            // Same steps as the overload that takes a connection string; it also bypasses the
            // proxy flag.
            PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);
            object val = cmd.ExecuteScalar();
            cmd.Parameters.Clear();
            return val;
        }
        #endregion

        /// <summary>
        /// 通过绑定控件进行进度显示
        /// </summary>
        /// <param name="value"></param>
        private static void DBCompeling(int value)
        {
            // Runs on the thread that called the SQLHelper method, because CurrProgress raises
            // Completed there. Equal consecutive values are forwarded once: if an operation ends
            // at 100 and the next fails before reporting any step, its Completed(100) is dropped.
            if (dbCompleted != null && curProccValue != value)
            {
                dbCompleted(value);
                curProccValue = value;
            }
        }
    }

   

    /// <summary>
    /// Runs one database call on a background thread while the caller's thread reports progress
    /// from MinProgress to MaxProgress, then blocks until the call finishes; the result field
    /// carries the outcome between the two threads.
    /// </summary>
    public class DBProxy
    {
        private int timeUsed = 1;  //进度的总时间(单位:s),默认为1
        private int intMax = 100;  //进度操作的最大值
        private int intMin;  //进度操作最小值
        /// <summary>
        /// -4 means still running, -5 means the worker caught an exception, -6 means the wait timed
        /// out; any other value is what ExecuteNonQuery or Fill returned.
        /// </summary>
        private int result = -4;  //数据库操作结果值
        public DBProxy()
        {
            // Every DBProxy reports worker-thread failures in a message box; ExecuteNonQuery
            // only sees -5 as the result, while Fill also throws the failure to its caller.
            ExceptionThread += new ExceptionThreadHandler(MsgExceptionThread);
        }
        /// <summary>
        /// Static, so every DBProxy shares it and each Run replaces it; as a background thread it
        /// won't keep the process alive.
        /// </summary>
        private static System.Threading.Thread runTask; //打开数据库线程
        private System.Threading.ThreadStart RunTaskDelegate;//运行线程代理
        /// <summary>
        /// Static and shared too; only Run sets it to true and CurrProgress clears it before
        /// stepping, so its checks fire only if another Run sets it in the meantime.
        /// </summary>
        private static bool IsCancel = false; //数据库运行状态

        #region "属性及事件定义"
        public delegate void ExceptionThreadHandler(string msg);
        /// <summary>
        /// A public field rather than an event; it is invoked on the worker thread, where the
        /// handler added in the constructor shows the message box.
        /// </summary>
        public ExceptionThreadHandler ExceptionThread;

        public delegate void RunProgressEventHandler(int value);

        /// <summary>
        /// 任务执行的刷新(完成事件)
        /// </summary>
        public event RunProgressEventHandler Completed;
        #endregion

        /// <summary>
        /// 操作可以完成的最大时间(单位:s)
        /// </summary>
        public int TimeUsed
        {
            get { return timeUsed; }
            set { timeUsed = value; }
        }
        /// <summary>
        /// 进度的最大值
        /// </summary>
        public int MaxProgress
        {
            get { return intMax; }
            set { intMax = value; }
        }
        /// <summary>
        /// 进度的最小值
        /// </summary>
        public int MinProgress
        {
            get { return intMin; }
            set { intMin = value; }
        }

        /// <summary>
        /// 线程运行程
        /// </summary>
        private void Run()
        {
            IsCancel = true;
            runTask = new System.Threading.Thread(RunTaskDelegate);
            runTask.Name = "OpenDB";
            runTask.IsBackground = true;
            runTask.Start();
            // CurrProgress runs on the calling thread, so Run, ExecuteNonQuery and Fill return
            // only after the worker has set result, or throw once the wait times out.
            CurrProgress();
        }
        /// <summary>
        /// 执行数据库语句
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public int ExecuteNonQuery(OleDbCommand cmd)
        {
            // Reset before each call because result is an instance field shared across calls, and
            // CurrProgress treats -4 as still running.
            result = -4;
            RunTaskDelegate = delegate
            {
                try { result = cmd.ExecuteNonQuery(); }
                catch (Exception ex) { result = -5; ExceptionThread(ex.Message); }
            };
            Run();
            // The command's count, or -5 after a caught exception; a timeout throws from
            // CurrProgress instead of returning.
            return result;
        }
        /// <summary>
        /// 填充数据表
        /// </summary>
        /// <param name="dtb"></param>
        /// <param name="oleDa"></param>
        /// <returns></returns>
        public int Fill(DataTable dtb, OleDbDataAdapter oleDa)
        {
            result = -4;
            // Captured by the worker closure so the failure can be rethrown on the caller's
            // thread, with the original kept as the inner exception.
            Exception fillError = null;
            RunTaskDelegate = delegate
            {
                try { result = oleDa.Fill(dtb); }
                catch (Exception ex) { fillError = ex; result = -5; ExceptionThread(ex.Message); }
            };
            Run();
            if (fillError != null)
                throw new Exception(fillError.Message, fillError);
            return result;
        }
        /// <summary>
        /// 当前进度
        /// </summary>
        private void CurrProgress()
        {
            int all = intMax - intMin;
            // Step delay in ms is timeUsed times 1000 divided by the step count, using integer
            // division: the defaults, 1 s over 0..100, give 10 ms per step; 2 s over 0..300 gives
            // 2 * 3 = 6 ms per step, about 1.8 s. Equal min and max make this division throw.
            int spean = timeUsed * (1000 / all);
            if (all < 0) 
                throw new Exception("进度参数录入错误");
            IsCancel = false;
            // Each step reports i; while result is -4 the loop sleeps one step delay, after a
            // success the remaining steps are reported without sleeping, and a failure jumps
            // straight to intMax.
            for (int i = intMin; i < intMax; i++)
            {
                
                //如果线程完成，取消进度
                if (IsCancel)
                {
                    IsCancel = false;
                    Completed(intMax);
                    return;
                }
                if (result < -4)
                {
                    Completed(intMax);
                    return;
                }
                if (result > -4)
                {
                    if (Completed != null)
                    {
                        Completed(i);
                    }
                    continue;
                }
                else
                {
                    if (Completed != null)
                    {
                        Completed(i);
                    }
                    System.Threading.Thread.Sleep(spean);
                }
            }
            // If the steps run out before the worker finishes, this polls every 10 ms; n counts up
            // to 20001, so the wait gives up after roughly 200 seconds with result -6 and an
            // exception.
            int n = 0;
            while (result == -4)
            {
                //如果线程完成，取消进度
                if (IsCancel)
                {
                    IsCancel = false;
                    break;
                }
                if (result > -4 || result == -5)
                    break;
                System.Threading.Thread.Sleep(10);
                if (n > 20000)
                {
                    result = -6;
                    throw new Exception("请求长时间无响应，该操作已经取消！");
                }
                n++;
            }
            // Final report of intMax once the worker has finished, or once the poll loop was
            // cancelled.
            Completed(intMax);
        }

        /// <summary>
        /// Runs on the worker thread and blocks it until the box is dismissed; result is already -5
        /// by then, so the caller's thread can finish while the box is open.
        /// </summary>
        private void MsgExceptionThread(string msg)
        {
            System.Windows.Forms.MessageBox.Show("数据库访问错误：\n" + msg, "异常", System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Hand);
            
        }
    }

}
