using System.Collections.Generic; // Listeleri kullanmak icin lazim
using UnityEngine;

/// <summary>
/// Fires magic on a cooldown and tracks which mask IDs the player owns and which one is worn.
/// </summary>
public class PlayerMagic : MonoBehaviour
{
    [Header("Ateş Yeteneği")]
    public Transform firePoint;
    public GameObject magicPrefab;
    public KeyCode magicKey = KeyCode.F; 
    public float fireRate = 0.5f;
    private float nextFireTime = 0f;

    [Header("Envanter & Maske Sistemi")]
    // Elimizdeki maskelerin ID listesi (0=Yok, 1=Kirmizi, 2=Mor, 3=Yesil)
    public List<int> collectedMasks = new List<int>(); 
    public int currentMaskID = 0; // Su an kullanilan

    [Header("Görsel Maskeler (Sırasıyla ID 1, 2, 3...)")]
    public GameObject[] visualMasks; 

    void Start()
    {
        // Oyuna maskesiz basliyoruz
        UpdateMaskVisual();
    }

    void Update()
    {
        // --- 1. ATEŞ ETME ---
        if (Input.GetKeyDown(magicKey))
        {
            // With fireRate 0.5, a shot at time 10 blocks shots until 10.5. Presses before then
            // are dropped, not queued.
            if(Time.time >= nextFireTime)
            {
                Shoot();
                nextFireTime = Time.time + fireRate;
            }
        }

        // --- 2. MASKE DEĞİŞTİRME (TUŞLAR) ---
        if (Input.GetKeyDown(KeyCode.Alpha1)) ChangeMask(1);
        if (Input.GetKeyDown(KeyCode.Alpha2)) ChangeMask(2);
        if (Input.GetKeyDown(KeyCode.Alpha3)) ChangeMask(3);
        if (Input.GetKeyDown(KeyCode.Alpha0)) ChangeMask(0); // 0 basinca maskeyi cikarir
    }

    // --- FONKSİYONLAR ---

    // Ateş etme
    void Shoot()
    {
        Debug.Log("Ates Edelm! Su anki ID: " + currentMaskID);
        // The projectile takes the player's rotation, which sets its travel direction.
        Instantiate(magicPrefab, firePoint.position, transform.rotation);
    }

    // Maskeyi listeye ekleme (LevelEndChoice scripti çağırır)
    public void AddMaskToInventory(int newID)
    {
        // Duplicate IDs are ignored, so each mask ID is in the list at most once.
        if (!collectedMasks.Contains(newID))
        {
            collectedMasks.Add(newID);
            Debug.Log("Yeni Maske Kazanıldı! ID: " + newID);
        }
    }

    // Maskeyi değiştirme
    void ChangeMask(int newID)
    {
        // Eğer maske 0 değilse (0 = Çıkar demek), listede var mı bak
        if (newID != 0 && !collectedMasks.Contains(newID))
        {
            Debug.Log("Bu maskeye sahip degilsin!");
            return; 
        }

        // ID 0 always passes and removes the mask. Other IDs pass only after they are collected.
        currentMaskID = newID;
        UpdateMaskVisual();
        Debug.Log("Degistirildi -> ID: " + currentMaskID);
    }

    // Maskeyi takma
    void UpdateMaskVisual()
    {
        // Önce hepsini kapat
        foreach (GameObject mask in visualMasks)
        {
            // Empty slots in the array are skipped.
            if(mask != null) mask.SetActive(false);
        }

        // Sonra ID neyse onu aç
        if (currentMaskID > 0 && currentMaskID <= visualMasks.Length)
        {
            // visualMasks is zero-based while IDs start at 1, so ID 2 shows element 1. IDs above
            // the array length show nothing.
            visualMasks[currentMaskID - 1].SetActive(true);
        }
    }

    // Belirli bir maskeden kac tane oldugunu dondurur
    public int GetMaskCount(int id)
    {
        int count = 0;
        // Because AddMaskToInventory rejects duplicates, IDs added that way count as 0 or 1.
        foreach(int m in collectedMasks) { if(m == id) count++; }
        return count;
    }
}
