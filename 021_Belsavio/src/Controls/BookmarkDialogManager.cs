/*
 * Shows the bookmark dialogs and hands back their outcomes as Tasks, each running a coroutine
 * iterator through TaskHelper.StartCoroutine that receives a result callback. The edit flow waits
 * for a modal edit dialog to close, then acts on its result. On Yes it saves through the network
 * scheduler, waits for the save to finish, closes the model and returns the saved bookmark. On
 * Error it opens an info dialog instead.
 */
using System;
using System.Collections;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using WelneLio;
using Belsavio.Common.Bookmark;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Pages;
using UnityEngine;

namespace Belsavio.Controls
{
    public class BookmarkDialogManager
    {
        private readonly MainScene _main;
        private readonly GameModel _game;

        public BookmarkDialogManager(MainScene main, GameModel game)
        {
            _main = main;
            _game = game;
        }

        public Task<Bookmark> ShowBookmarkEditDialogAsync(string name, int worldId, PositionIndex position, CancellationToken ct)
        {
            // Creates a new bookmark: the id is null and the type falls back to Favorite.
            return TaskHelper.StartCoroutine<Bookmark>(c => ShowBookmarkEditDialogIterator(c, default(int?), name, worldId, position, ct));
        }

        public Task<Bookmark> ShowBookmarkEditDialogAsync(Bookmark bookmark, CancellationToken ct)
        {
            // Edits an existing bookmark: its id and type are passed through, and its global
            // position is split into a world id and a position.
            return TaskHelper.StartCoroutine<Bookmark>(c => ShowBookmarkEditDialogIterator(c, bookmark.Id, bookmark.Name, bookmark.Position.WorldId, bookmark.Position.Position, ct, bookmark.Type));
        }

        private IEnumerator ShowBookmarkEditDialogIterator(Action<Bookmark> setResult, int? id, string name, int worldId, PositionIndex position, CancellationToken ct, BookmarkType type = BookmarkType.Favorite)
        {
            var model = new BookmarkEditDialogModel(_game.Bookmark, id, name, new GlobalPosition(worldId, position), type);
            // The dialog result is read only after this modal dialog closes.
            yield return _main.GetCurrentPageDialogGroup().ShowModalDialogAsync(model);

            var dialogResult = model.DialogResult;

            switch (dialogResult)
            {
                case BookmarkEditDialogModel.BookmarkDialogResultType.Yes:
                    // The save uses the name edited in the dialog, the id that was passed in (null
                    // for a new bookmark), and the original position and type.
                    var saveTask = _main.CommonNetworkScheduler.Post(
                        _ => _game.Bookmark.Save(id, model.Name, worldId, position, type), ct);
                    // Yields once per step until the save completes, so reading Result below does
                    // not block.
                    while (!saveTask.IsCompleted)
                        yield return null;

                    // Finish is called only after the save has completed.
                    model.Finish();

                    setResult(saveTask.Result);
                    break;

                case BookmarkEditDialogModel.BookmarkDialogResultType.Error:
                    _main.OpenInfoDialog("DialogOwnErrorTitle".Localize(), Constants.CommonMessageRegulations);
                    break;
            }
        }

        public Task<bool> ShowBookmarkRemoveDialogAsync(Bookmark bookmark)
        {
            return TaskHelper.StartCoroutine<bool>(c => ShowBookmarkRemoveDialogIterator(bookmark, c));
        }

        private IEnumerator ShowBookmarkRemoveDialogIterator(Bookmark bookmark, Action<bool> setResult)
        {
            // The yes/no callback passes the user's choice straight back as the task's result.
            yield return _main.OpenYesNoDialog("BookmarkRemoveTitle".Localize(), "BookmarkRemoveConfirm".Localize(bookmark.Name), isYesSelected => setResult.Invoke(isYesSelected), new[] {_main.Translate("DialogYes"), _main.Translate("DialogNo"), });
        }

        public Task ShowBookmarkDialogAsync()
        {
            return TaskHelper.StartCoroutine(ShowBookmarkDialogIterator());
        }

        private IEnumerator ShowBookmarkDialogIterator()
        {
            yield return _main.GetCurrentPageDialogGroup().ShowModalDialogAsync(_main.DialogModelFactory.CreateBookmark());
        }
    }
}
