/*
 * Mock handlers for a hero's equipment suites, skin and friendship stories, plus a fixed drama
 * script. Each handler looks up objects in the sync buffer's repository, changes them in place and
 * calls Update, so the change enters the sync difference. GetEquipmentSuite is the shared lookup
 * that refuses suites missing from the repository. Most replies are empty responses after Delay;
 * ChangeSkin returns the confirmed Valiants instead, and
 * GetFriendshipPointStoryUnreadSkinTemplateIds reads the shared _storyOutlines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.DataModels.Mock;

namespace Belsavio.Mock
{
    public partial class ApiFactory
    {
        void InitializeValiantExtrasMock()
        {
            Api.RegisterChangeEquipmentSuiteMock(ChangeEquipmentSuite);
            Api.RegisterChangeEquipmentSuiteSymbolMock(ChangeEquipmentSuiteSymbol);
            Api.RegisterSwapEquipmentSuiteMock(SwapEquipmentSuite);
            Api.RegisterChangeSkinMock(ChangeSkin);
            Api.RegisterGetFriendshipPointStoryUnreadSkinTemplateIdsMock(GetFriendshipPointStoryUnreadSkinTemplateIds);
        }

        /// <summary>
        /// A suite the player has not unlocked is refused.
        /// </summary>
        EquipmentSuite GetEquipmentSuite(SyncDifferenceBuffer syncDiff, int suite) =>
            syncDiff.Repository.EquipmentSuites.Items.FirstOrDefault(x => x.Id == suite) ?? throw new InvalidOperationException("equipment suite is locked.");

        Task<ChangeEquipmentSuiteResponse> ChangeEquipmentSuite(ChangeEquipmentSuiteRequest arg)
        {
            var syncDiff = GetSyncDifferenceBuffer();
            var valiant = syncDiff.Repository.Valiants.GetItem(arg.ValiantId);
            // The valiant is fetched first, but the suite is checked before the assignment, so a
            // missing suite leaves the valiant untouched.
            valiant.EquipmentSuiteId = GetEquipmentSuite(syncDiff, arg.Suite).Id;
            syncDiff.Update(SyncRepositoryProperties.Valiants, valiant);
            return Delay().Then(_ => new ChangeEquipmentSuiteResponse());
        }

        /// <summary>
        /// No symbol clears it; a symbol that no master holds is refused.
        /// </summary>
        Task<ChangeEquipmentSuiteSymbolResponse> ChangeEquipmentSuiteSymbol(ChangeEquipmentSuiteSymbolRequest arg)
        {
            var syncDiff = GetSyncDifferenceBuffer();
            var suite = GetEquipmentSuite(syncDiff, arg.Suite);
            // Both the suite lookup and the symbol check throw before anything is assigned, so a
            // refused call leaves the suite as it was.
            if (arg.EquipmentSuiteSymbolMasterId.HasValue && Masters.GetEquipmentSuiteSymbol(arg.EquipmentSuiteSymbolMasterId) == null)
                throw new InvalidOperationException("no such equipment suite symbol.");
            suite.EquipmentSuiteSymbolMasterId = arg.EquipmentSuiteSymbolMasterId;
            syncDiff.Update(SyncRepositoryProperties.EquipmentSuites, suite);
            return Delay().Then(_ => new ChangeEquipmentSuiteSymbolResponse());
        }

        /// <summary>
        /// The two suites trade their equipments and symbols; a hero wearing one moves with its
        /// equipments to the other.
        /// </summary>
        Task<SwapEquipmentSuiteResponse> SwapEquipmentSuite(SwapEquipmentSuiteRequest arg)
        {
            var syncDiff = GetSyncDifferenceBuffer();
            var before = GetEquipmentSuite(syncDiff, arg.BeforeSuite);
            var after = GetEquipmentSuite(syncDiff, arg.AfterSuite);
            (before.Equipments, after.Equipments) = (after.Equipments, before.Equipments);
            (before.EquipmentSuiteSymbolMasterId, after.EquipmentSuiteSymbolMasterId) = (after.EquipmentSuiteSymbolMasterId, before.EquipmentSuiteSymbolMasterId);
            // Both suites are updated only after both swaps, so each difference carries the other
            // suite's former equipment and symbol.
            syncDiff.Update(SyncRepositoryProperties.EquipmentSuites, before);
            syncDiff.Update(SyncRepositoryProperties.EquipmentSuites, after);
            // ToArray fixes the list of affected heroes before any EquipmentSuiteId changes.
            // Example: a hero on suite 1 and a swap of suites 1 and 3; the hero moves to 3 and
            // keeps the equipment that moved there with it. If the same suite is given twice, the
            // swaps and the hero's id leave everything as it was.
            foreach (var valiant in syncDiff.Repository.Valiants.Items.Where(x => x.EquipmentSuiteId == before.Id || x.EquipmentSuiteId == after.Id).ToArray())
            {
                valiant.EquipmentSuiteId = valiant.EquipmentSuiteId == before.Id ? after.Id : before.Id;
                syncDiff.Update(SyncRepositoryProperties.Valiants, valiant);
            }
            return Delay().Then(_ => new SwapEquipmentSuiteResponse());
        }

        /// <summary>
        /// Dresses the hero of that template in one of its template's skins, or in none. A skin the
        /// template lacks is refused.
        /// </summary>
        Task<ChangeSkinResponse> ChangeSkin(ChangeSkinRequest arg)
        {
            var sb = GetSyncDifferenceBuffer();
            // First throws InvalidOperationException if the user owns no hero of that template. A
            // null skin id skips the master check.
            var valiant = sb.Repository.Valiants.Items.First(x => x.Info.TemplateId == arg.TemplateId);
            if (arg.SkinTemplateId.HasValue && valiant.Info.TemplateMaster.GetSkinTemplate(arg.SkinTemplateId.Value) == null)
                throw new InvalidOperationException("no such skin.");
            valiant.Info.SkinTemplateId = arg.SkinTemplateId;
            sb.Update(SyncRepositoryProperties.Valiants, valiant);
            // Unlike the suite handlers, this reply carries the confirmed Valiants difference.
            return WithDelay(new ChangeSkinResponse(sb.Confirm().Valiants));
        }

        /// <summary>
        /// The mock keeps one set of stories: the default skin's are unread while one of them is, and
        /// every skin of the template has its stories unread.
        /// </summary>
        Task<GetFriendshipPointStoryUnreadSkinTemplateIdsResponse> GetFriendshipPointStoryUnreadSkinTemplateIds(GetFriendshipPointStoryUnreadSkinTemplateIdsRequest arg)
        {
            // An unknown template is refused. The first value is true while any entry of
            // _storyOutlines is Unread, whatever the template. The second lists every skin id of
            // the template, read or not.
            var template = Masters.GetValiantTemplate(arg.TemplateId) ?? throw new InvalidOperationException("no such template.");
            var response = new GetFriendshipPointStoryUnreadSkinTemplateIdsResponse(
                _storyOutlines.Any(x => x.Status == ValiantFriendshipPointStoryStatus.Unread),
                template.SkinTemplates.EmptyIfNull().Select(x => x.Id).ToArray());
            return WithDelay(response);
        }

        /// <summary>
        /// Yields four librettos lazily, built one by one as they are enumerated. The action
        /// librettos fill the third argument and leave the talk null; the talk librettos do the
        /// reverse.
        /// </summary>
        public IEnumerable<DramaLibretto> GetLibrettos()
        {
            // Sets the background and shows an actor at the centre, before any talk.
            yield return new DramaLibretto(
                null,
                null,
                new DramaAction[]
                {
                    new DramaActionBackground(),
                    new DramaActionShowActor(
                        0.5,
                        DramaAlignment.Center,
                        3,
                        null,
                        default(DramaAppearanceType),
                        null,
                        null)
                },
                null, null);

            // A centred talk with a fixed speaker name and one message.
            yield return new DramaLibretto(
                null,
                null,
                null,
                new DramaTalk(
                    DramaAlignment.Center,
                    null,
                    "ナビ子",
                    new[]
                    {
                        new DramaMessage(null, null, null, "やったねストーリー解放したよ！。", null, null)
                    }), null);

            // A second actor, 画像_女剣士1, enters on the right, the side the next talk is aligned to.
            yield return new DramaLibretto(
                null,
                null,
                new DramaAction[]
                {
                    new DramaActionShowActor(
                        0.5,
                        DramaAlignment.Right,
                        画像_女剣士1,
                        null,
                        default(DramaAppearanceType),
                        null,
                        null)
                },
                null, null);

            // The closing line, aligned right like the actor shown just before it.
            yield return new DramaLibretto(
                null,
                null,
                null,
                new DramaTalk(
                    DramaAlignment.Right,
                    null,
                    "女１",
                    new[]
                    {
                        new DramaMessage(null, null, null, "愛が深まりますね。", null, null)
                    }), null);

        }
    }
}
