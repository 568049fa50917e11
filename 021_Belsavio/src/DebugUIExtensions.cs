/*
 * Builds debug UI elements at runtime. Each basic creator loads a named prefab ("Button", "Input",
 * "Text", "Toggle", "Content", "Slider" or "Dialog") asynchronously from the UI assets of the
 * scene's AssetManager. It then creates the prefab under the given parent inside a continuation,
 * and the returned task yields the component. Overloads that take a position chain a second
 * continuation onto the basic creator and then shift or set localPosition. The parent is also
 * passed to every Then call. The asset manager is read from MainScene.Current when the class is
 * first used, so a current MainScene must exist by then.
 */
using WelneLio.UI.Controls;
using WelneLio.Support.Unity;
using UnityEngine;
using UnityEngine.UI;
using WelneLio;
using System.Threading.Tasks;
using System.Threading;
using System.Collections;
using GeneratedCommon.Tasks;
using TaskNavigation;
using TaskNavigation.Navigatables.Dialogs;
using TaskNavigation.GroupNavigation;
using Belsavio.Pages;
using Belsavio.ResourceModel;
using I2.Loc;
using Belsavio.DataModels;

namespace Belsavio
{
    /// <summary>
    /// デバッグ用UI拡張メソッド。
    /// </summary>
    public static class DebugUIExtensions
    {
        /// <summary>
        /// Set once by the static initializer and never reassigned, so every creator loads from the
        /// AssetManager that was current on first use, even after the scene changes.
        /// </summary>
        private static readonly AssetManager _assetManager = MainScene.Current.AssetManager;


        #region CommonButton

        /// <summary>
        /// 共通ボタンの作成
        /// </summary>
        /// <param name="parent">親となるオブジェクト</param>
        /// <param name="label">ボタンに設定したい名前</param>
        /// <returns></returns>
        public static Task<CommonButton> CreateButton(this GameObject parent, string label)
        {
            // The button is created and labelled inside the continuation, so the returned task
            // completes only after the button exists under parent with the label as its
            // DataContext.
            return
            _assetManager.UI
                .LoadAsync<GameObject>("Button")
                .Then(task =>
                {
                    var prefab = task.Result;
                    var child = prefab.Create<CommonButton>(parent);
                    // The label is set as the DataContext, not as text; CreateContent labels its
                    // element the same way.
                    child.DataContext = label;

                    return child;
                }, parent);
        }

        /// <summary>
        /// 共通ボタンの作成
        /// </summary>
        /// <param name="parent">親となるオブジェクト</param>
        /// <param name="label">ボタンに設定したい名前</param>
        /// <param name="x">画面上のX位置</param>
        /// <param name="y">画面上のY位置</param>
        /// <returns></returns>
        public static Task<CommonButton> CreateButton(this GameObject parent, string label, int x, int y)
        {
            // Builds on the two-argument overload and then moves the button relative to where the
            // prefab placed it. x and y are added, not assigned, so a button placed at (10, 0)
            // with x = 5 and y = -20 ends at (15, -20).
            return
                CreateButton(parent, label)
                    .Then(task =>
                    {
                        var child = task.Result;
                        // localPosition is a Vector3 struct, so it is copied out, changed and
                        // written back; changing pos alone would not move the button.
                        var pos = child.transform.localPosition;
                        pos.x += x;
                        pos.y += y;
                        child.transform.localPosition = pos;
                        return child;
                    }, parent);
        }

        /// <summary>
        /// 共通ボタンの作成
        /// </summary>
        /// <param name="parent">親となるオブジェクト</param>
        /// <param name="storage">一度生成しておいて何度も呼びたい場合に使用</param>
        /// <param name="label">ボタンに設定したい名前</param>
        /// <param name="x">画面上のX位置</param>
        /// <param name="y">画面上のY位置</param>
        /// <returns></returns>
        public static Task<CommonButton> CreateButton(this GameObject parent, ref Task<CommonButton> storage, string label, int x, int y)
        {
            // Only a call with a null storage creates a button. Later calls return the stored task
            // and ignore label, x and y, so the method can be called repeatedly without making
            // duplicates. Because the task itself is stored, a second call made before loading has
            // finished gets the same pending task.
            storage = storage ?? parent.CreateButton(label, x, y);

            return storage;
        }

        /// <summary>
        /// 最初のClickの際に入力したデリゲートが呼ばれない対策用のラッパー
        /// </summary>
        /// <param name="tButton"></param>
        /// <param name="ct"></param>
        /// <returns></returns>
        public static Task FirstClickAsync(this Task<CommonButton> tButton, CancellationToken ct)
        {
            // Runs FirstClickIterator as a coroutine and hands back a task for it, so the caller
            // can await the first click of a button that may still be loading.
            return TaskHelper.StartCoroutine(FirstClickIterator(tButton, ct));
        }

        private static IEnumerator FirstClickIterator(Task<CommonButton> tButton, CancellationToken ct)
        {
            // The button task is yielded before Result is read, so the click wait is attached to
            // the finished button.
            yield return tButton;

            // Only the first Click is waited for; ct is passed to ToFirstTask so that the wait can
            // be cancelled.
            yield return tButton.Result
                .Click
                .ToFirstTask(ct);
        }

        #endregion CommonButton


        #region CommonInputField

        /// <summary>
        /// 共通InputFieldの作成
        /// </summary>
        /// <param name="parent">親となるオブジェクト</param>
        /// <param name="x">画面上のX位置</param>
        /// <param name="y">画面上のY位置</param>
        /// <returns></returns>
        public static Task<CommonInputField> CreateInputField(this GameObject parent, int x = 0, int y = 0)
        {
            // Passes a null view model, so the field is created with a null DataContext and offset
            // by x and y.
            return CreateInputField(parent, null, x, y);
        }

        /// <summary>
        /// 共通InputFieldの作成
        /// </summary>
        /// <param name="parent">親となるオブジェクト</param>
        /// <param name="vm">CommonInputFieldのViewModel</param>
        /// <param name="x">画面上のX位置</param>
        /// <param name="y">画面上のY位置</param>
        /// <returns></returns>
        public static Task<CommonInputField> CreateInputField(this GameObject parent, CommonInputFieldViewModel vm, int x = 0, int y = 0)
        {
            return
            _assetManager.UI
                .LoadAsync<GameObject>("Input")
                .Then(task =>
                {
                    var prefab = task.Result;
                    var child = prefab.Create<CommonInputField>(parent);
                    // vm may be null, because the shorter overload passes null.
                    child.DataContext = vm;

                    // The position is offset, not set; with the default x = 0 and y = 0 the field
                    // stays where the prefab puts it.
                    var pos = child.transform.localPosition;
                    pos.x += x;
                    pos.y += y;
                    child.transform.localPosition = pos;

                    return child;
                }, parent);
        }

        #endregion CommonInputField


        #region Text

        /// <summary>
        /// Textの作成
        /// </summary>
        /// <param name="parent">親となるオブジェクト</param>
        /// <param name="text">テキストに設定したい名前</param>
        /// <returns></returns>
        public static Task<Text> CreateText(this GameObject parent, string text)
        {
            return
                _assetManager.UI
                    .LoadAsync<GameObject>("Text")
                    .Then(task =>
                    {
                        var prefab = task.Result;
                        var child = prefab.Create<Text>(parent);
                        // Unlike the button, the string is written directly into the Text
                        // component.
                        child.text = text;

                        return child;
                    }, parent);
        }

        /// <summary>
        /// Textの作成
        /// </summary>
        /// <param name="parent">親となるオブジェクト</param>
        /// <param name="text">テキストに設定したい名前</param>
        /// <param name="x">画面上のX位置</param>
        /// <param name="y">画面上のY位置</param>
        /// <returns></returns>
        public static Task<Text> CreateText(this GameObject parent, string text, int x, int y, bool isOffset)
        {
            // isOffset chooses between shifting and placing. With text placed at (100, 50) and x =
            // 10, y = 20, the result is (110, 70) when isOffset is true and (10, 20) when it is
            // false; z is kept in both cases.
            return
                CreateText(parent, text)
                    .Then(task =>
                    {
                        var child = task.Result;
                        var pos = child.transform.localPosition;
                        if (isOffset)
                        {
                            pos.x += x;
                            pos.y += y;
                        }
                        else
                        {
                            pos.x = x;
                            pos.y = y;
                        }
                        child.transform.localPosition = pos;
                        return child;
                    }, parent);

        }

        #endregion Text


        #region Toggle

        /// <summary>
        /// Toggleの作成
        /// </summary>
        /// <param name="parent">親となるオブジェクト</param>
        /// <returns></returns>
        public static Task<Toggle> CreateToggle(this GameObject parent)
        {
            return
                _assetManager.UI
                    .LoadAsync<GameObject>("Toggle")
                    .Then(task =>
                    {
                        var prefab = task.Result;
                        // The toggle is returned just as created, with no settings applied.
                        var child = prefab.Create<Toggle>(parent);

                        return child;
                    }, parent);
        }

        /// <summary>
        /// Toggleの作成
        /// </summary>
        /// <param name="parent">親となるオブジェクト</param>
        /// <param name="x">画面上のX位置</param>
        /// <param name="y">画面上のY位置</param>
        /// <returns></returns>
        public static Task<Toggle> CreateToggle(this GameObject parent, int x, int y, bool isOffset)
        {
            // Uses the same position rule as CreateText: isOffset true adds x and y, false
            // replaces them.
            return
                CreateToggle(parent)
                    .Then(task =>
                    {
                        var child = task.Result;
                        var pos = child.transform.localPosition;
                        if (isOffset)
                        {
                            pos.x += x;
                            pos.y += y;
                        }
                        else
                        {
                            pos.x = x;
                            pos.y = y;
                        }
                        child.transform.localPosition = pos;
                        return child;
                    }, parent);

        }

        #endregion Toggle


        #region Content

        /// <summary>
        /// コンテンツの作成
        /// </summary>
        /// <param name="parent">親となるオブジェクト</param>
        /// <param name="label">コンテンツに設定したい名前</param>
        /// <returns></returns>
        public static Task<CommonButton> CreateContent(this GameObject parent, string label)
        {
            return
                _assetManager.UI
                    .LoadAsync<GameObject>("Content")
                    .Then(task =>
                    {
                        var prefab = task.Result;
                        // The Content prefab is created as a CommonButton and labelled through
                        // DataContext exactly as in CreateButton; only the prefab name differs.
                        var child = prefab.Create<CommonButton>(parent);
                        child.DataContext = label;

                        return child;

                    }, parent);

        }

        #endregion Content


        #region Slider

        /// <summary>
        /// 共通スライダーの作成
        /// </summary>
        /// <param name="parent">親となるオブジェクト</param>
        /// <returns></returns>
        public static Task<Slider> CreateSlider(this GameObject parent)
        {
            // null matches only the private overload that takes an initializer, so the slider
            // keeps the range and value of the prefab.
            return parent.CreateSlider(null);
        }

        /// <summary>
        /// 共通スライダーの作成
        /// </summary>
        /// <param name="parent">親となるオブジェクト</param>
        /// <param name="min">表示可能な最小値</param>
        /// <param name="max">表示可能な最大値</param>
        /// <param name="value">表示する値</param>
        /// <returns></returns>
        public static Task<Slider> CreateSlider(this GameObject parent, int min, int max, int value)
        {
            // Integer bounds turn on wholeNumbers, so the slider snaps to whole steps; for
            // example, min 0, max 10, value 3.
            return parent.CreateSlider(min, max, value, true);
        }

        /// <summary>
        /// 共通スライダーの作成
        /// </summary>
        /// <param name="parent">親となるオブジェクト</param>
        /// <param name="min">表示可能な最小値</param>
        /// <param name="max">表示可能な最大値</param>
        /// <param name="value">表示する値</param>
        /// <returns></returns>
        public static Task<Slider> CreateSlider(this GameObject parent, float min, float max, float value)
        {
            // Float bounds leave wholeNumbers off, so the slider can take any value between min
            // and max.
            return parent.CreateSlider(min, max, value, false);
        }

        private static Task<Slider> CreateSlider(this GameObject parent, System.Action<Slider> onInitialized)
        {
            return
            _assetManager.UI
                .LoadAsync<GameObject>("Slider")
                .Then(task =>
                {
                    var prefab = task.Result;
                    var child = prefab.Create<Slider>(parent);
                    // The initializer runs in the same continuation right after the slider is
                    // created, so the slider the task yields already has its settings.
                    onInitialized?.Invoke(child);

                    return child;
                }, parent);
        }

        private static Task<Slider> CreateSlider(this GameObject parent, float min, float max, float value, bool wholeValue)
        {
            return parent.CreateSlider(slider =>
            {
                // minValue and maxValue are set before value because Unity's Slider clamps value
                // to the current range; setting value first could cut it to the prefab's old
                // bounds.
                slider.minValue = min;
                slider.maxValue = max;
                slider.value = value;
                slider.wholeNumbers = wholeValue;
            });
        }

        #endregion Slider


        #region Dialog

        /// <summary>
        /// Dialogの作成
        /// </summary>
        /// <param name="parent">ダイアログの親となるオブジェクト</param>
        /// <returns></returns>
        public static Task<DialogBase> CreateDialog(this GameObject parent)
        {
            return
            _assetManager.UI
                .LoadAsync<GameObject>("Dialog")
                .Then(task =>
                {
                    var prefab = task.Result;
                    // The dialog is only created under parent; no dialog group shows or tracks it
                    // here.
                    var child = prefab.Create<DialogBase>(parent);

                    return child;
                }, parent);
        }

        #endregion
    }
}
