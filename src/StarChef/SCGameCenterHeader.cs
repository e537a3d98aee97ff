namespace StarChef
{
    /// <summary>
    /// Game-side achievement IDs. Each one is mapped to a platform ID before it is reported, so
    /// these strings must match the keys used by the config and user details.
    /// </summary>
    public class SCGameCenterHeader
    {
        /// <summary>
        /// The only two achievements checked directly in CheckForCompletedAchievements.
        /// </summary>
        public static string kGCChefInitiate = "chef_initiate";
        public static string kGCStarBorn = "star_born";

        public static string kGCGreenThumb_I = "green_thumb";
        public static string kGCGreenThumb_II = "green_thumb_ii";
        public static string kGCGreenThumb_III = "green_thumb_iii";

        public static string kGCExperiencedChef_I = "experienced_chef";
        public static string kGCExperiencedChef_II = "experienced_chef_ii";
        public static string kGCExperiencedChef_III = "experienced_chef_iii";

        public static string kGCBlenderGuru_I = "blender_guru_i";
        public static string kGCBlenderGuru_II = "blender_guru_ii";
        public static string kGCBlenderGuru_III = "blender_guru_iii";

        public static string kGCChopChop_I = "chop_chop_i";
        public static string kGCChopChop_II = "chop_chop_ii";
        public static string kGCChopChop_III = "chop_chop_iii";

        public static string kGCHelloNeighbor_I = "hello_neighbor_i";
        public static string kGCHelloNeighbor_II = "hello_neighbor_ii";
        public static string kGCHelloNeighbor_III = "hello_neighbor_iii";

        public static string kGCTheSocialButterfly_I = "the_social_butterfly_i";
        public static string kGCTheSocialButterfly_II = "the_social_butterfly_ii";
        public static string kGCTheSocialButterfly_III = "the_social_butterfly_iii";

        public static string kGCMasterSaucier_I = "master_saucier_i";
        public static string kGCMasterSaucier_II = "master_saucier_ii";
        public static string kGCMasterSaucier_III = "master_saucier_iii";

        public static string kGCPastaNoodleMaestro_I = "pasta_noodle_maestro_i";
        public static string kGCPastaNoodleMaestro_II = "pasta_noodle_maestro_ii";
        public static string kGCPastaNoodleMaestro_III = "pasta_noodle_maestro_iii";

        public static string kGCGodOfFlavors_I = "god_of_flavors_i";
        public static string kGCGodOfFlavors_II = "god_of_flavors_ii";
        public static string kGCGodOfFlavors_III = "god_of_flavors_iii";

        public static string kGCVivaLaTortilla_I = "viva_la_tortilla_i";
        public static string kGCVivaLaTortilla_II = "viva_la_tortilla_ii";
        public static string kGCVivaLaTortilla_III = "viva_la_tortilla_iii";

        public static string kGCStarOfMelodies_I = "star_of_melodies_i";
        public static string kGCStarOfMelodies_II = "star_of_melodies_ii";
        public static string kGCStarOfMelodies_III = "star_of_melodies_iii";

        public static string kGCWineAndDine_I = "wine_and_dine_i";
        public static string kGCWineAndDine_II = "wine_and_dine_ii";
        public static string kGCWineAndDine_III = "wine_and_dine_iii";

        /// <summary>
        /// These constant names do not match their ID strings; the strings are what get stored and
        /// reported.
        /// </summary>
        public static string kGCCuisineAddict_I = "shopaholic_i";
        public static string kGCCuisineAddict_II = "shopaholic_ii";
        public static string kGCCuisineAddict_III = "shopaholic_iii";

        public static string kGCChitChing_I = "chit_ching_i";
        public static string kGCChitChing_II = "chit_ching_ii";
        public static string kGCChitChing_III = "chit_ching_iii";

        public static string kGCFrenchClassique_I = "french_classique_i";
        public static string kGCFrenchClassique_II = "french_classique_ii";
        public static string kGCFrenchClassique_III = "french_classique_iii";

        public static string kGCGrillingAndBBQ_I = "grilling_n_bbq_i";
        public static string kGCGrillingAndBBQ_II = "grilling_n_bbq_ii";
        public static string kGCGrillingAndBBQ_III = "grilling_n_bbq_iii";

        public static string kGCCucinaItalia_I = "cucina_italia_i";
        public static string kGCCucinaItalia_II = "cucina_italia_ii";
        public static string kGCCucinaItalia_III = "cucina_italia_iii";

        public static string kGCAsianDelight_I = "asian_delight_i";
        public static string kGCAsianDelight_II = "asian_delight_ii";
        public static string kGCAsianDelight_III = "asian_delight_iii";

        public static string kGCExquisiteDesserts_I = "exquisite_desserts_i";
        public static string kGCExquisiteDesserts_II = "exquisite_desserts_ii";
        public static string kGCExquisiteDesserts_III = "exquisite_desserts_iii";

        public static string kGCTrulyMexican_I = "truly_mexican_i";
        public static string kGCTrulyMexican_II = "truly_mexican_ii";
        public static string kGCTrulyMexican_III = "truly_mexican_iii";

        public static string kGCArtOfDeepFrying_I = "art_of_deep_frying_i";
        public static string kGCArtOfDeepFrying_II = "art_of_deep_frying_ii";
        public static string kGCArtOfDeepFrying_III = "art_of_deep_frying_iii";

        public static string kGCMiddleEastPlatters_I = "middle_east_platters_i";
        public static string kGCMiddleEastPlatters_II = "middle_east_platters_ii";
        public static string kGCMiddleEastPlatters_III = "middle_east_platters_iii";

        public static string kGCVeggieAddict_I = "veggie_addict_i";
        public static string kGCVeggieAddict_II = "veggie_addict_ii";
        public static string kGCVeggieAddict_III = "veggie_addict_iii";

        public static string kGCMintingMoney_I = "minting_money_i";
        public static string kGCMintingMoney_II = "minting_money_ii";
        public static string kGCMintingMoney_III = "minting_money_iii";

        /// <summary>
        /// The "_a" in these IDs is part of the key and must stay as written.
        /// </summary>
        public static string kGCBBQGalore_I = "bbq_galore_a_i";
        public static string kGCBBQGalore_II = "bbq_galore_a_ii";
        public static string kGCBBQGalore_III = "bbq_galore_a_iii";

        public static string kGCSweetOutdoors_I = "sweet_outdoors_a_i";
        public static string kGCSweetOutdoors_II = "sweet_outdoors_a_ii";
        public static string kGCSweetOutdoors_III = "sweet_outdoors_a_iii";

        public static string kGCThumbsUp_I = "thumbs_up_i";
        public static string kGCThumbsUp_II = "thumbs_up_ii";
        public static string kGCThumbsUp_III = "thumbs_up_iii";

        public static string kGCInVogue_I = "in_vogue_i";
        public static string kGCInVogue_II = "in_vogue_ii";
        public static string kGCInVogue_III = "in_vogue_iii";

        /// <summary>
        /// Later IDs are abbreviated and must match the stored keys exactly.
        /// </summary>
        public static string kGCFastFoodDeliver_I = "fst_fud_dlvry_i";
        public static string kGCFastFoodDeliver_II = "fst_fud_dlvry_ii";
        public static string kGCFastFoodDeliver_III = "fst_fud_dlvry_iii";

        public static string kGCLendASpatula_I = "len_a_sptla_i";
        public static string kGCLendASpatula_II = "len_a_sptla_ii";
        public static string kGCLendASpatula_III = "len_a_sptla_iii";

        public static string kGCHappyHelper_I = "hpy_hlpr_i";
        public static string kGCHappyHelper_II = "hpy_hlpr_ii";
        public static string kGCHappyHelper_III = "hpy_hlpr_iii";

        public static string kGCEverybodyLovesMe_I = "ebdy_lvs_me_i";
        public static string kGCEverybodyLovesMe_II = "ebdy_lvs_me_ii";
        public static string kGCEverybodyLovesMe_III = "ebdy_lvs_me_iii";

        public static string kGCShareTheFun_I = "shr_d_fun_i";
        public static string kGCShareTheFun_II = "shr_d_fun_ii";
        public static string kGCShareTheFun_III = "shr_d_fun_iii";

        public static string kGCWhatsInTheBox_I = "wts_in_d_bx_i";
        public static string kGCWhatsInTheBox_II = "wts_in_d_bx_ii";
        public static string kGCWhatsInTheBox_III = "wts_in_d_bx_iii";

        public static string kGCCoinCollector_I = "cn_clctr_i";
        public static string kGCCoinCollector_II = "cn_clctr_ii";
        public static string kGCCoinCollector_III = "cn_clctr_iii";

        public static string kGCOhGoody_I = "o_gudy_i";
        public static string kGCOhGoody_II = "o_gudy_ii";
        public static string kGCOhGoody_III = "o_gudy_iii";

        public static string kGCSweetSweetXP_I = "swt_swt_xp_i";
        public static string kGCSweetSweetXP_II = "swt_swt_xp_ii";
        public static string kGCSweetSweetXP_III = "swt_swt_xp_iii";

        public static string kGCCateringEnthusiast_I = "ctrng_entsist_i";
        public static string kGCCateringEnthusiast_II = "ctrng_entsist_ii";
        public static string kGCCateringEnthusiast_III = "ctrng_entsist_iii";

        public static string kGCBigSpender_I = "bg_spndr_i";
        public static string kGCBigSpender_II = "bg_spndr_ii";
        public static string kGCBigSpender_III = "bg_spndr_iii";

        public static string kGCMakeSomeDimSum_I = "mk_sm_dm_sm_i";
        public static string kGCMakeSomeDimSum_II = "mk_sm_dm_sm_ii";
        public static string kGCMakeSomeDimSum_III = "mk_sm_dm_sm_iii";

        public static string kGCCaterUp_I = "ctr_up_i";
        public static string kGCCaterUp_II = "ctr_up_ii";
        public static string kGCCaterUp_III = "ctr_up_iii";
    }
}
