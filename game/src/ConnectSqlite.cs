/*
 * Opens a SQLite database in the persistent data folder, copying it from StreamingAssets the first
 * time, and runs single-row queries on a Characters table. Each query method opens the database,
 * binds the id to its one "?" parameter, steps once, releases the query and closes the database,
 * so no connection is held between calls. Progress and errors are gathered in the log string and
 * written with Debug.Log.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class ConnectSqlite : MonoBehaviour 
{
    //增加永久化存储card code
    public string dbname;

    private SQLiteDB db = null;

    private string log;

	public void OpenSql () 
    {
        //在persistDataPath 目录下打开和新建数据库
        db = new SQLiteDB ();
        log = "";
        // E.g. dbname "cards.db" gives persistentDataPath + "/cards.db".
        string str = Application.persistentDataPath + "/" + dbname;
        if (!File.Exists(str))
        {
            byte[] bytes = null;
            // 如果第一次执行，则复制StreamingAssets到persistentDataPath中
            // streaminAssets is Read-Only, so copy from streaminAssets to persistentDataPath
            string filepath = Application.streamingAssetsPath + "/" + dbname;
            log = log + "asset path is: " + filepath;
            // WWW is used so StreamingAssets can be read on platforms where it is not a plain
            // folder.
            WWW www = new WWW(filepath);
            // Busy-waits on the calling thread, so OpenSql blocks until the bytes are available.
            while (!www.isDone) { }
            bytes = www.bytes;
            
            //写文件
            if (bytes != null)
            {
                try
                {
                    using (FileStream fs = new FileStream(str, FileMode.Create, FileAccess.ReadWrite))
                    {
                        fs.Write(bytes, 0, bytes.Length);
                        log = log + "\nCopy database from streaminAssets to persistentDataPath: " + str;
                    }
                    
                    //写完之后才能打开并设置密匙，否则会报错
                    //打开数据库文件
                    db.Open (str);
                    // The key is applied right after Open and before any query runs.
                    db.Key ("YOUR_DB_KEY");
                    log = log + "\nDatabase created! filename: " + str;
                }
                catch (System.Exception e)
                {
                    log = log + "\nTest Fail with Exception " + e.ToString();
                    log += "\n\n Did you copy test.db into StreamingAssets ?\n";
                    Debug.Log(log);
                }
            }
        }

        else
        {
            // 数据库文件已经存在，则打开它
            try
            {
                db.Open(str);
                log = log + "Database created! filename:" + str;
                db.Key("YOUR_DB_KEY");
                Debug.Log(log);
            }
            catch (System.Exception e)
            {
                log = log + "\nTest Fail with Exception " + e.ToString();
                log += "\n on WebPlayer it must give an exception, it's normal.";
                Debug.Log(log);
            }
        }
    }

    public void CloseSql()
    {
        db.Close();
        print("db close");
    }

    IEnumerator Download(WWW www)
    {
        yield return www;
        do{}while(!www.isDone);
    }

    public int ActiveState(string id)
    {
        int index = -1;

        OpenSql ();
        string selectTableName = "select active from Characters where id=?";
        SQLiteQuery qr=new SQLiteQuery(db, selectTableName);
        qr.Bind(id);
        // Step moves to the first matching row, and GetInteger reads its active column.
        qr.Step();

        //整数序列
        index = qr.GetInteger("active");
        
        qr.Release();
        CloseSql ();

        return index;

    }

    public void  SuccessActive(string id)
    {
        Debug.Log ("test");
        
        OpenSql ();

        // Marks the character with the given id as active by setting active to 1.
        string selectTableName = "update Characters set active=1  where id=?";
        SQLiteQuery qr=new SQLiteQuery(db, selectTableName);
        qr.Bind(id);
        qr.Step();

        qr.Release();
        CloseSql ();
    }

    public void SuccessStrength(string id)
    {
        Debug.Log ("test");
        
        OpenSql ();

        // Each call raises quality by one, e.g. 2 becomes 3.
        string selectTableName = "update Characters set quality=quality+1  where id=?";
        SQLiteQuery qr=new SQLiteQuery(db, selectTableName);
        qr.Bind(id);
        qr.Step();

        qr.Release();
        CloseSql ();
    }
}
