/*
 * Connects a Unity activity to a learning platform's web API. It builds a token URL, fetches the
 * student's activity data and sends the grade back. A single instance is kept across scenes. The
 * fetched UserActivity, the user name and the grade live in static fields shared by every caller.
 * Data must be fetched first, because both grade uploads take the result id and bearer token from
 * that response. The SetNota overloads turn attempts and points into the grade held in nota, which
 * the upload coroutines read when they run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using System.Security.Cryptography.X509Certificates;
using MyTools;


public class ApiController : MonoBehaviour
{
    /// <summary>
    /// Starts as an empty UserActivity and is replaced whole by each parse. The upload coroutines
    /// read access_token and activityResult.id from it.
    /// </summary>
    public static UserActivity dataApi = new UserActivity();
    string auth;

    public static float nota;
    public static string actProgressionTemp;
    public string actProgressionTempView;

    /// <summary>
    /// Set once in Awake by the surviving instance; OpenURL and both GET coroutines use it.
    /// </summary>
    private static string finalURL = "";
    public static string userName = "";
    /// <summary>
    /// Gates GetData, PutData and GetAndPutData; in this class only the offline branch of Awake
    /// sets it true.
    /// </summary>
    public static bool connected = false;
    public bool firstConnection = true;
    public bool online;

    public static ApiController Instance;
    public GameObject scenesController;
    private void Awake()
    {
        // Keeps the first instance alive across scene loads; a later duplicate destroys itself and
        // returns before touching the URL or the grade.
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
            return;
        }

        // Online, the URL is built from the address the build was loaded from and connected is
        // left unchanged; otherwise a fixed token URL is used and requests are allowed at once.
        if (online)
        {
            finalURL = Tools.GenerateConnectionURL(Application.absoluteURL);
        }
        else
        {
            auth = "YOUR_AUTH_ID";
            finalURL = "https://www.learning-platform.example/api/tools/token/auth?authId=" + auth + "&activityId=YOUR_ACTIVITY_ID";
            connected = true;
        }
        // Clamped to 0, so the grade starts at 0 rather than -1.
        SetNota(-1);
    }
    public static void OpenURL()
    {
        Application.OpenURL(finalURL);
    }
    public void GetData()
    {
        if (connected)
        {
            StartCoroutine(CallApi());
        }
    }

    /// <summary>
    /// true sends the grade plus the progression log to the progress endpoint; false sends only the
    /// grade to the finish endpoint.
    /// </summary>
    public void PutData(bool progres)
    {
        if (connected)
        {
            if (progres)
            {
                StartCoroutine(InsertNotaProgress());
            }
            else
            {
                StartCoroutine(InsertNota());
            }
        }
    }

    public void GetAndPutData()
    {
        if (connected)
        {
            StartCoroutine(CallApiAndPut());
        }
        else
        {
            Debug.Log("No se ha conectado a la API");
        }
    }
    //Get Data
    public IEnumerator CallApi()
    {
        // GET on the token URL; the JSON body is parsed into dataApi, overwriting the previous
        // data and userName.
        UnityWebRequest request = UnityWebRequest.Get(finalURL);

        request.SetRequestHeader("Content-Type", "application/json");
        request.SetRequestHeader("Accept", "application/json");

        //Espera respuesta asíncrona
        yield return request.SendWebRequest();

        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            Debug.Log("Error: " + request.error);
        }
        else//Ha encontrado token válido
        {
            var jsonResponse = request.downloadHandler.text;
            Debug.Log("REQUEST: " + request.result.ToString());
            dataApi = JsonUtility.FromJson<UserActivity>(jsonResponse);
            userName = dataApi.student.name;
            // A response missing the student name or the token is only logged as a possibly
            // expired URL; dataApi keeps the parsed values either way.
            if (dataApi.student.name != null && dataApi.access_token != null)
            {
                Debug.Log("API OK, USER: " + dataApi.student.name);
            }
            else
            {
                Debug.Log("Posible URL caducada");
            }
        }
        // Disposed once the result has been read, releasing the request's buffers.
        request.Dispose();
    }

    /// <summary>
    /// Same GET as CallApi, but parsing happens only on Success, and a present token immediately
    /// triggers the progress upload.
    /// </summary>
    public IEnumerator CallApiAndPut()
    {
        UnityWebRequest request = UnityWebRequest.Get(finalURL);

        request.SetRequestHeader("Content-Type", "application/json");
        request.SetRequestHeader("Accept", "application/json");

        //Espera respuesta asíncrona
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.Success)
        {
            Debug.Log("Ha cogido datos");
            dataApi = JsonUtility.FromJson<UserActivity>(request.downloadHandler.text);
            userName = dataApi.student.name;
            //Se pone la nota en función del token.
            if (dataApi.access_token != null)
            {
                // connected was already checked by GetAndPutData, so this starts
                // InsertNotaProgress with the token and result id just loaded.
                PutData(true);
            }
        }
        request.Dispose();
    }

    //Put Data
    public static IEnumerator InsertNota()
    {
        // nota is read when the coroutine runs, so SetNota must be called before starting it.
        var gradeObj = new CorrectionGrade(nota);

        string json0 = JsonUtility.ToJson(gradeObj);
        string token = dataApi.access_token;
        // The result id and token come from the last parsed dataApi, so a prior successful fetch
        // is required.
        string finalPUTURL = "https://www.learning-platform.example/api/tools/activityresults/" + dataApi.activityResult.id + "/finish";
        UnityWebRequest request = UnityWebRequest.Put(finalPUTURL, json0);

        request.SetRequestHeader("Content-Type", "application/json");
        request.SetRequestHeader("Accept", "application/json");
        request.SetRequestHeader("authorization", "bearer " + token);

        yield return request.SendWebRequest();

        string resultado;
        if (request.result == UnityWebRequest.Result.Success)
        {
            resultado = "Ha metido la nota";

        }
        else
        {
            resultado = request.result.ToString();

        }
        Debug.Log(resultado);
        request.Dispose();
    }

    public IEnumerator InsertNotaProgress()
    {

        // Sends the grade together with the exported progression string as logUnity.
        var gradeObj = new ActivityResultGrade(nota, StateProgress.actualProgression.ExportProgression());

        string json0 = JsonUtility.ToJson(gradeObj);
        string token = dataApi.access_token;
        string finalPUTURL = "https://www.learning-platform.example/api/tools/activityresults/" + dataApi.activityResult.id + "/unity";
        UnityWebRequest request = UnityWebRequest.Put(finalPUTURL, json0);

        request.SetRequestHeader("Content-Type", "application/json");
        request.SetRequestHeader("Accept", "application/json");
        request.SetRequestHeader("authorization", "bearer " + token);

        yield return request.SendWebRequest();

        // Only a connection error is logged here.
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            string resultado = request.result.ToString();
            Debug.Log(resultado);
        }
        request.Dispose();
    }
    public static string GetUserName()
    {
        return userName;
    }

    public static void SetNota(float puntuation)
    {
        // Clamped to 0..10: 12 gives 10, -1 gives 0, 7.5 stays 7.5.
        nota = puntuation > 10 ? 10 : puntuation < 0 ? 0 : puntuation;
    }
    public static void SetNota(int intents, int puntuation)
    {
        // The float cast avoids integer division: 3 points over 4 attempts gives 0.75 × 10 = 7.5.
        nota = (puntuation / (float)intents) * 10;
    }

    public static void SetNota(int intents, int puntuation, int minIntents)
    {
        // Fewer attempts than minIntents scores 0: with minIntents 3, 2 attempts give 0 whatever
        // the points, while 3 of 4 gives 7.5.
        nota = intents < minIntents ? 0 : (puntuation / (float)intents) * 10;
    }


    /// <summary>
    /// The argument order differs from the (intents, puntuation) overload, and a float second
    /// argument selects this one: SetNota(60, 45f) gives 7.5.
    /// </summary>
    public static void SetNota(int maxPuntuation, float puntuation)
    {
        nota = (puntuation / maxPuntuation) * 10;
    }
}
/// <summary>
/// Body for the progress upload; JsonUtility serializes its public fields correctionGrade, state
/// and logUnity.
/// </summary>
[System.Serializable]
public class ActivityResultGrade
{
    public float correctionGrade;
    /// <summary>
    /// The initializer runs for every constructor, so the one-argument and empty constructors also
    /// send state 7.
    /// </summary>
    public int state = 7;
    public string logUnity;
    public ActivityResultGrade(float _correctionGrade, string _logUnity)
    {
        correctionGrade = _correctionGrade;
        state = 7;
        logUnity = _logUnity;
    }

    public ActivityResultGrade(float _correctionGrade)
    {
        correctionGrade = _correctionGrade;
    }

    public ActivityResultGrade()
    {

    }
    public override string ToString()
    {
        // Short form when no log was set, as with the one-argument constructor.
        if (logUnity != null)
            return "{correctionGrade: " + correctionGrade + " || state: " + state + " || logUnity: " + logUnity + "}";
        else
            return "{correctionGrade:" + correctionGrade + "}";

    }
}

/// <summary>
/// Body for the finish upload, carrying only the grade.
/// </summary>
[System.Serializable]
public class CorrectionGrade
{
    public float correctionGrade;
    public CorrectionGrade(float _correctionGrade)
    {
        correctionGrade = _correctionGrade;
    }

    public CorrectionGrade()
    {

    }
    public override string ToString()
    {
        return "{correctionGrade:" + correctionGrade + "}";

    }

}
