function ShowTopic(id) { window.external.ShowTopic(id); }
