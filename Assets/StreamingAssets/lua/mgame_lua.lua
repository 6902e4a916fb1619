-- mgame_lua: the game-level switches the C# code reads at the account screen
-- (MUIAccountPanel.Start casts the first result to bool).

mgame_lua = mgame_lua or {}

-- Hide the VIP entries?
function mgame_lua.GetIsDisableVIP()
    return false
end

-- Hide the month-card entries?
function mgame_lua.GetIsDisableMonthCard()
    return false
end
