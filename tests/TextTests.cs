/*
 * Checks TextMesh Pro's input validators by typing characters one at a time, and checks its
 * example scripts and the game's text and material scripts by stepping the engine clock. The
 * link-selector tests share LinkText, which lays out a canvas, a linked text and a popup prefab so
 * that pointer positions map to known characters. The asserts compare exact text, caret positions,
 * transforms and material values.
 */
using System.Reflection;
using TMPro;
using TMPro.Examples;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// TextMesh Pro's validators and examples, and the game's own text and material scripts.
public class TextTests : Play
{
    // Types text a character at a time as an input field does; the text typed so far.
    static string Type(TMP_InputValidator validator, string keys, ref int pos, string text = "")
    {
        // Each call may rewrite text and move pos. A refused character returns 0 and changes
        // neither, so the loop just moves on.
        foreach (char ch in keys) validator.Validate(ref text, ref pos, ch);
        return text;
    }

    [Fact]
    public void DigitValidatorAppendsDigitsAndRefusesTheRest()
    {
        var validator = new TMP_DigitValidator();
        int pos = 0;
        // The x is refused, so the text reads 42 and the caret sits after both digits.
        Assert.Equal("42", Type(validator, "4x2", ref pos));
        Assert.Equal(2, pos);
        string text = "42";
        // A minus sign is refused even at the end of a number, returning character 0.
        Assert.Equal((char)0, validator.Validate(ref text, ref pos, '-'));
        Assert.Equal("42", text);
    }

    [Fact]
    public void PhoneValidatorFormatsThirteenDigits()
    {
        int pos = 0;
        // The 13 digits are grouped 1, 4, 4, 4 with brackets and a dash inserted, and the caret
        // ends at 16, the full length.
        Assert.Equal("1(2345)6789-0123", Type(new TMP_PhoneNumberValidator(), "1234567890123", ref pos));
        Assert.Equal(16, pos);
    }

    [Fact]
    public void PhoneValidatorRefusesNonDigitsCaretsOutsideAndSymbolPositions()
    {
        var validator = new TMP_PhoneNumberValidator();
        // Each case is refused: a letter; a caret at 9 or -1, outside the four characters; a digit
        // at 6, where the closing bracket stands; and any digit once all 16 places are filled.
        foreach (var (text, pos, ch) in new[] { ("1(23", 4, 'a'), ("1(23", 9, '5'), ("1(23", -1, '5'), ("1(2345)", 6, '5'), ("1(2345)6789-0123", 16, '5') })
        {
            string t = text;
            int p = pos;
            Assert.Equal((char)0, validator.Validate(ref t, ref p, ch));
            Assert.Equal(text, t);
        }
    }

    [Fact]
    public void ShadowMeshMakesOneLabelOfEitherKind()
    {
        // BenchmarkType defaults to 0, which builds a TextMeshPro label, while 1 builds a legacy
        // TextMesh. One frame lets both build.
        Benchmark01_ShadowMesh pro = Make<Benchmark01_ShadowMesh>("Pro", 3f, 3f);
        pro.TMProFont = new TMP_FontAsset();
        var parent = new GameObject("Parent");
        parent.transform.position = new Vector3(5f, 5f);
        Benchmark01_ShadowMesh mesh = Make<Benchmark01_ShadowMesh>("Mesh");
        mesh.BenchmarkType = 1;
        mesh.TextMeshFont = new Font();
        mesh.transform.parent = parent.transform;
        Engine.Frame();
        TextMeshPro label = pro.GetComponent<TextMeshPro>();
        Assert.Equal((pro.TMProFont, 14f, TextAlignmentOptions.Center, "Cube - 11"), (label.font, label.fontSize, label.alignment, label.text));
        // The label object is placed at local (0, -2, 0). With no parent, that is also its world
        // position, moved from (3, 3). Under the parent at (5, 5), only the local position is
        // checked.
        Assert.Equal(new Vector3(0f, -2f, 0f), pro.transform.position);
        TextMesh text = mesh.GetComponent<TextMesh>();
        Assert.Equal((mesh.TextMeshFont, 14, TextAlignment.Center, "Cube - 11"), (text.font, text.fontSize, text.alignment, text.text));
        Assert.Equal(new Vector3(0f, -2f, 0f), mesh.transform.localPosition);
    }

    [Fact]
    public void Benchmark01MakesOneLabelOfEitherKind()
    {
        Benchmark01 pro = Make<Benchmark01>("Pro", 3f, 3f);
        pro.TMProFont = new TMP_FontAsset();
        Benchmark01 mesh = Make<Benchmark01>("Mesh");
        mesh.BenchmarkType = 1;
        mesh.TextMeshFont = new Font();
        Engine.Frame();
        TextMeshPro label = pro.GetComponent<TextMeshPro>();
        // This script uses size 400 and white, against 14 in the shadow-mesh script.
        Assert.Equal((pro.TMProFont, 400f, TextAlignmentOptions.Center, Color.white, "Cube - 11"), (label.font, label.fontSize, label.alignment, label.color, label.text));
        Assert.Equal(new Vector3(0f, -2f, 0f), pro.transform.position);
        TextMesh text = mesh.GetComponent<TextMesh>();
        Assert.Equal((mesh.TextMeshFont, 400, TextAlignment.Center, "Cube - 11"), (text.font, text.fontSize, text.alignment, text.text));
    }

    [Fact]
    public void Benchmark01UguiMakesALabelOrTwelveClonesUnderTheCanvas()
    {
        var canvas = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas));
        var pro = new GameObject("Pro", typeof(RectTransform)).AddComponent<Benchmark01_UGUI>();
        var legacy = new GameObject("Legacy", typeof(RectTransform)).AddComponent<Benchmark01_UGUI>();
        legacy.BenchmarkType = 1;
        legacy.canvas = canvas.GetComponent<Canvas>();
        legacy.TextMeshFont = new Font();
        // The Pro object has no canvas set, yet after 0.1 s it still has its label, and the log
        // shows no exception.
        Engine.Play(0.1f);
        TextMeshProUGUI label = pro.GetComponent<TextMeshProUGUI>();
        Assert.Equal((48f, Color.white, "Cube - 11"), (label.fontSize, label.color, label.text));
        Assert.Equal(new Vector3(0f, -2f, 0f), pro.GetComponent<RectTransform>().localPosition);
        Assert.Equal((legacy.TextMeshFont, 48), (legacy.GetComponent<Text>().font, legacy.GetComponent<Text>().fontSize));
        // The legacy object is cloned twelve times under the canvas, and the clones are labelled
        // Cube - 0 to Cube - 11 in the order found.
        GameObject[] clones = Engine.Find("Legacy(Clone)");
        Assert.Equal(12, clones.Length);
        for (int i = 0; i < 12; i++)
        {
            Assert.Same(canvas.transform, clones[i].transform.parent);
            Assert.Equal("Cube - " + i, clones[i].GetComponent<Text>().text);
        }
        Assert.DoesNotContain("Exception", log.ToString());
    }

    [Fact]
    public void EnvMapAnimatorRotatesItsOwnMaterialsMatrix()
    {
        Renderer renderer = Make<Renderer>("Sphere");
        var shared = new Material();
        renderer.sharedMaterial = shared;
        renderer.gameObject.AddComponent<EnvMapAnimator>();
        Engine.Play(1f);
        // Reading renderer.material gives the renderer its own material, and the shared one keeps
        // a zero matrix. The own matrix's first column is (cos, sin) of 32 degrees per second of
        // Time.time.
        Matrix4x4 m = renderer.material.GetMatrix("_EnvMatrix");
        float angle = 32f * Time.time * Mathf.Deg2Rad;
        Assert.Equal(Mathf.Cos(angle), m[0, 0], 4);
        Assert.Equal(Mathf.Sin(angle), m[1, 0], 4);
        Assert.Equal(0f, shared.GetMatrix("_EnvMatrix")[0, 0]);
    }

    [Fact]
    public void ShaderPropAnimatorSetsGlowFromTheCurve()
    {
        Renderer renderer = Make<Renderer>("Text");
        var shared = new Material();
        renderer.sharedMaterial = shared;
        var animator = renderer.gameObject.AddComponent<ShaderPropAnimator>();
        animator.GlowCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 2f));
        Engine.Play(1f);
        // The frame value grows 0.2 per second, so it is 0.2 after one second.
        Assert.Equal(0.2f, animator.m_frame, 3);
        // Glow reads the curve, a line from 0 to 2, at the frame value before the last step: 2 ×
        // (0.2 - 0.2 × deltaTime).
        Assert.Equal(2f * (animator.m_frame - Time.deltaTime * 0.2f), renderer.material.GetFloat(ShaderUtilities.ID_GlowPower), 4);
        Assert.Equal(0f, shared.GetFloat(ShaderUtilities.ID_GlowPower));
    }

    // A canvas at (10, 20) holding a text whose characters take cells 10 wide from (0, 500).
    static TextMeshProUGUI LinkText(out RectTransform popup)
    {
        new GameObject("Canvas", typeof(RectTransform), typeof(Canvas)).transform.position = new Vector3(10f, 20f);
        var text = new GameObject("Text", typeof(RectTransform)).AddComponent<TextMeshProUGUI>();
        text.transform.parent = Engine.Find("Canvas")[0].transform;
        text.transform.position = new Vector3(0f, 500f);
        text.fontSize = 20f;
        text.text = "Go <link=\"home\">Home</link> now";
        GameObject prefab = Engine.Prefab(new GameObject("Popup", typeof(RectTransform)));
        prefab.AddComponent<TextMeshProUGUI>().fontSize = 20f;
        popup = prefab.GetComponent<RectTransform>();
        return text;
    }

    // The canvas renders through a camera that sees the world 100 units left of the screen.
    [Fact]
    public void TextSelectorAShowsTheLinkIdAtThePointer()
    {
        // The orthographic size is half the screen height and the camera is centred 100 to the
        // left, so screen point (x, y) maps to world (x - 100, y).
        TextMeshProUGUI text = LinkText(out RectTransform prefab);
        Camera camera = new GameObject("Camera").AddComponent<Camera>();
        camera.orthographicSize = Screen.height / 2f;
        camera.transform.position = new Vector3(Screen.width / 2f - 100f, Screen.height / 2f);
        text.canvas.worldCamera = camera;
        var selector = text.gameObject.AddComponent<TMP_TextSelector_A>();
        // The prefab field is non-public, so reflection sets it.
        typeof(TMP_TextSelector_A).GetField("TextPopup_Prefab_01", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(selector, prefab);
        // Screen x 105 is world x 5, inside the G of Go, which has no link, so no popup is made.
        selector.OnPointerEnter(new PointerEventData { position = new Vector2(105f, 490f) });
        Assert.Equal(0, Count("Popup(Clone)"));
        // Screen x 135 is world x 35, the fourth 10-wide cell, which is the H of Home, so the home
        // link's popup appears.
        selector.OnPointerEnter(new PointerEventData { position = new Vector2(135f, 490f) });
        GameObject popup = Engine.Find("Popup(Clone)")[0];
        var rect = popup.GetComponent<RectTransform>();
        Assert.Same(text.transform, rect.parent);
        Assert.Equal("home", popup.GetComponent<TextMeshProUGUI>().text);
        Assert.Equal(new Vector2(50f, 30f), rect.sizeDelta);
        // The popup sits at the pointer relative to the text: world (35, 490) less the text's (0,
        // 500) gives (35, -10).
        Assert.Equal(new Vector2(35f, -10f), rect.anchoredPosition);
        selector.OnPointerExit(new PointerEventData());
        Assert.False(popup.activeSelf);
    }

    [Fact]
    public void TextSelectorBMakesOneHiddenPopup()
    {
        TextMeshProUGUI text = LinkText(out RectTransform prefab);
        var selector = text.gameObject.AddComponent<TMP_TextSelector_B>();
        selector.TextPopup_Prefab_01 = prefab;
        // Entering twice still leaves one popup, hidden and parented to the text.
        selector.OnPointerEnter(new PointerEventData());
        selector.OnPointerEnter(new PointerEventData());
        GameObject popup = Assert.Single(Engine.Find("Popup(Clone)"));
        Assert.False(popup.activeSelf);
        Assert.Same(text.transform, popup.transform.parent);
    }
}
