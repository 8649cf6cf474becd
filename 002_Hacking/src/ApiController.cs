/*
 * Connects the game to a web API keyed by dataApi.access_token. A successful GET replaces the
 * static dataApi and the raw response text, and PUT requests send the grade and the progress
 * string. The first instance survives scene loads, but most state lives in static fields, so any
 * script can read dataApi, nota or userName. SetNota has to run before InsertNota, because
 * InsertNota sends whatever nota and activityResult.state hold at that moment. The put coroutines
 * wait fixed delays before sending, so when they start together the grade request goes out before
 * the progress request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Debug = UnityEngine.Debug;
using Process = System.Diagnostics.Process;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SocialPlatforms.Impl;
using UnityEngine.UI;
using TMPro;
using System.Security.Cryptography.X509Certificates;

using Newtonsoft.Json;
using UnityEngine.SceneManagement;

public class ApiController : MonoBehaviour
{
    /// <summary>
    /// Raw text of the last GET. It is also the start_data of the grade log.
    /// </summary>
    public static string actProgressionTemp = "";
    /// <summary>
    /// Inspector-visible copy of the last body that passed the checks in CallApi or CallApiAndPut;
    /// unlike actProgressionTemp, it keeps its value when a request fails.
    /// </summary>
    public string actProgressionTempView;
    /// <summary>
    /// Starts as an empty UserActivity whose nested objects are null until a GET succeeds; OpenURL,
    /// SetNota and InsertNota read dataApi.activityResult, so they need a deserialized response
    /// first.
    /// </summary>
    public static UserActivity dataApi = new UserActivity();
    public GameObject scenesController;
    /// <summary>
    /// Current grade. SetNota clamps it into 0 to 1, InsertNota sends it, and UpdateUI opens the
    /// tutorial when it is exactly 0.
    /// </summary>
    public static float nota = 0;

    public static string userName;
    /// <summary>
    /// Read by CityController.GetData to decide whether to load progress, and cleared there when
    /// the response holds no saved log.
    /// </summary>
    public static bool connected = false;
    /// <summary>
    /// Set by CityController.GetData when a connected session finds no saved log.
    /// </summary>
    public bool firstConnection = false;

    public bool online;

    /// <summary>
    /// Set in Awake. Only the first instance survives scene loads, and later copies are destroyed.
    /// </summary>
    public static ApiController Instance;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    //Abrir la ventana del tutorial
    public static void OpenURL()
    {
        // Picks the page from activityResult.state, and states outside 0 to 2 go to the default
        // page. Process.Start opens it with the system handler (shell execute).
        string url = "";
        switch (ApiController.dataApi.activityResult.state)
        {
            case 0:
                url = "https://tutorial.example/state-0";
                Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
                break;
            case 1:
                url = "https://tutorial.example/state-1";
                Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
                break;
            case 2:
                url = "https://tutorial.example/state-2";
                Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
                break;
            default:
                url = "https://tutorial.example/state-default";
                Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
                break;
        }
    }

    /// <summary>
    /// connected is set before the request finishes.
    /// </summary>
    public Coroutine GetData()
    {
        connected = true;
        return StartCoroutine(CallApi());
    }

    public void PutData(bool progres)
    {
        // Both coroutines start at once; InsertNota waits 0.5 s and InsertNotaProgress 1.5 s, so
        // the grade request is sent first.
        StartCoroutine(InsertNota());
        if(progres)
        {
            StartCoroutine(InsertNotaProgress());
        }
    }

    public void GetAndPutData()
    {
        StartCoroutine(CallApiAndPut());
    }

    public IEnumerator CallApi()
    {
        // The token is appended as the last path segment of the request address.
        UnityWebRequest www = UnityWebRequest.Get("http://localhost:3000/" + dataApi.access_token);
        
        yield return www.SendWebRequest();

        // An empty body or a failed request leaves dataApi as it was. Otherwise dataApi is replaced
        // whole, access_token included.
        actProgressionTemp = www.downloadHandler.text;
        if(actProgressionTemp!="" && !www.isNetworkError && !www.isHttpError)
        {
            actProgressionTempView = actProgressionTemp;
            dataApi = JsonConvert.DeserializeObject<UserActivity>(actProgressionTemp);
            // A non-null teacher takes precedence, so a teacher response never reads student here.
            userName = dataApi.IsTeacherResponse() ? dataApi.teacher.name : dataApi.student.name;
        }
        www.Dispose();
    }

    /// <summary>
    /// Same GET as CallApi, and on success it also sends both puts; a failed or empty response
    /// sends nothing.
    /// </summary>
    public IEnumerator CallApiAndPut()
    {
        UnityWebRequest www = UnityWebRequest.Get("http://localhost:3000/" + dataApi.access_token);
        yield return www.SendWebRequest();

        actProgressionTemp = www.downloadHandler.text;
        if (actProgressionTemp != "" && !www.isNetworkError && !www.isHttpError)
        {
            actProgressionTempView = actProgressionTemp;
            dataApi = JsonConvert.DeserializeObject<UserActivity>(actProgressionTemp);
            userName = dataApi.IsTeacherResponse() ? dataApi.teacher.name : dataApi.student.name;

            // InsertNota waits 0.5 s before sending. The 1.5 s pause here, plus the 1.5 s wait
            // inside InsertNotaProgress, puts the progress PUT about 3 s after the GET.
            StartCoroutine(InsertNota());
            yield return new WaitForSeconds(1.5f);

            StartCoroutine(InsertNotaProgress());
            yield return new WaitForSeconds(1.5f);
        }
        www.Dispose();
    }

    //Al terminar un nivel tenemos que hacer una llamada al PutNota
    public static string GetUserName()
    {
        return userName;
    }

    public static IEnumerator InsertNota()
    {
        yield return new WaitForSeconds(0.5f);
        // The raw GET text is written into the shared activityResult before the log line is built.
        ApiController.dataApi.activityResult.logUnity = actProgressionTemp;

        // The bool from ValidateLogUnity appears in the text as True or False, and start_data is
        // the whole raw GET body.
        string logToSend = "start_student_file: " + ApiController.dataApi.
ValidateLogUnity(actProgressionTemp) + " | " + "user_name: " + userName + " | " + "start_data: " + actProgressionTemp + " | " + "end_date: " + DateTime.Now.ToString("dd/MM/yyyy H:mm:ss");
        // Quotes are stripped only for this console line and the sent log keeps them; nota is
        // printed with two decimals, so 0.5 shows as 0.50.
        Debug.Log(logToSend.Replace("\"", "") + ": " + nota.ToString("0.00"));

        ActivityResultGrade activity = new ActivityResultGrade();
        // state comes from dataApi, so it reflects the last SetNota call.
        activity.state = dataApi.activityResult.state;
        activity.correctionGrade = nota;
        activity.logUnity = logToSend;

        string urlAPI = "http://localhost:3000/" + dataApi.access_token + "/grade";
        UnityWebRequest www2 = UnityWebRequest.Put(urlAPI, JsonConvert.SerializeObject(activity));
        www2.certificateHandler = new AcceptAllCertificatesSignedWithASpecificKeyPublicKey();
        www2.SetRequestHeader("Content-Type", "application/json");
        yield return www2.SendWebRequest();

        if (www2.isNetworkError || www2.isHttpError)
        {
            Debug.Log(www2.error);
        }
        else
        {
            Debug.Log("Upload complete!");
        }
        www2.Dispose();
    }

    public IEnumerator InsertNotaProgress()
    {
        yield return new WaitForSeconds(1.5f);

        // The body is whatever ExportProgression returns when the wait ends, not when the
        // coroutine starts.
        string progress = StateProgress.actualProgression.ExportProgression();
        Debug.Log("DATA TO PUT: " + progress);

        string urlAPI = "http://localhost:3000/" + dataApi.access_token + "/user_log";
        // Sends the current progress as the JSON body.
        UnityWebRequest www3 = UnityWebRequest.Put(urlAPI, progress);
        www3.certificateHandler = new AcceptAllCertificatesSignedWithASpecificKeyPublicKey();
        www3.SetRequestHeader("Content-Type", "application/json");
        yield return www3.SendWebRequest();

        if (www3.isNetworkError || www3.isHttpError)
        {
            Debug.Log(www3.error);
        }
        else
        {
            Debug.Log("Upload complete!");
        }
        www3.Dispose();
    }

    /// <summary>
    /// Validates a server certificate by building an X509 chain for it and returning whether the
    /// build succeeds.
    /// </summary>
    private class AcceptAllCertificatesSignedWithASpecificKeyPublicKey : CertificateHandler
    {
        protected override bool ValidateCertificate(byte[] certificateData)
        {
            X509Certificate2 certificate = new X509Certificate2(certificateData);
            using (X509Chain chain = new X509Chain())
            {
                return chain.Build(certificate);
            }
        }
    }

    //Coger nota
    public static void SetNota(float puntuation)
    {
        // The raw value is logged before clamping. Example: 0.35 stays 0.35 and gives state 1;
        // -0.2 becomes 0 and gives state 0; 1.4 becomes 1 and gives state 2.
        nota = puntuation;
        Debug.Log(nota);
        if (nota < 0)
        {
            nota = 0;
        }
        else if (nota > 1)
        {
            nota = 1;
        }
        // Thresholds: 0.5 and above is state 2, 0.2 up to 0.5 is state 1, and below 0.2 is state
        // 0.
        if (nota >= 0.5f)
        {
            ApiController.dataApi.activityResult.state = 2;
        }
        else if (nota >= 0.2f)
        {
            ApiController.dataApi.activityResult.state = 1;
        }
        else if (nota >= 0f)
        {
            ApiController.dataApi.activityResult.state = 0;
        }
    }

    //Coger nota
    public static void SetNota(int intents, int puntuation)
    {
        // The score is divided by 100 points per attempt. Example: 3 attempts and 240 points give
        // 240 / 300 = 0.8, state 2. Below 0.2 this overload leaves state as it was.
        nota = puntuation / (intents * 100f);
        if (nota < 0)
        {
            nota = 0;
        }
        else if (nota > 1)
        {
            nota = 1;
        }
        if (nota >= 0.5f)
        {
            ApiController.dataApi.activityResult.state = 2;
        }
        else if (nota >= 0.2f)
        {
            ApiController.dataApi.activityResult.state = 1;
        }
    }

    public static void SetNota(int intents, int puntuation, int minIntents)
    {
        // Example: minIntents 4 and 90 points give 90 / 400 = 0.225, state 1; below 0.2 state
        // keeps its old value.
        nota = puntuation / (minIntents * 100f);
        if (nota < 0)
        {
            nota = 0;
        }
        else if (nota > 1)
        {
            nota = 1;
        }
        if (nota >= 0.5f)
        {
            ApiController.dataApi.activityResult.state = 2;
        }
        else if (nota >= 0.2f)
        {
            ApiController.dataApi.activityResult.state = 1;
        }
    }

    public static void SetNota(int maxPuntuation, float puntuation)
    {
        // Float division because puntuation is a float. Example: 7.5 of 10 gives 0.75, state 2; 1
        // of 10 gives 0.1 and leaves state unchanged.
        nota = puntuation / maxPuntuation;
        if (nota < 0)
        {
            nota = 0;
        }
        else if (nota > 1)
        {
            nota = 1;
        }
        if (nota >= 0.5f)
        {
            ApiController.dataApi.activityResult.state = 2;
        }
        else if (nota >= 0.2f)
        {
            ApiController.dataApi.activityResult.state = 1;
        }
    }
}
